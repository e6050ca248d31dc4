/*
 * Drives the built scene from standard input, one command per line, until input ends or "quit" is
 * read. Main builds the scene first, then passes each split line to Command. Find resolves object
 * names for send and hit, and Send converts a text argument to the target method's parameter type.
 * An exception from any command is printed, and the loop continues.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		GameScene.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Runs of spaces count as one separator, so blank lines yield no words and are
			// skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			try
			{
				Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Command(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "send":
				// Words from the fourth on are rejoined with single spaces into one argument; for
				// example, "send Shop SelectBoat 2" passes "2".
				Send(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				break;
			case "key":
				EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
				EngineHost.Frame();
				break;
			case "hold":
				EngineHost.SetTouch(true);
				break;
			case "release":
				EngineHost.SetTouch(false);
				break;
			case "hit":
				EngineHost.Contact(Find(words[1]), Find(words[2]));
				break;
			case "pause":
				EngineHost.Pause(true);
				break;
			case "resume":
				EngineHost.Pause(false);
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	public static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			GameObject[] all = Resources.FindObjectsOfTypeAll<GameObject>();
			// GameObject.Find sees only active objects, so three further passes follow: exact name
			// and active, then name prefix and active, then exact name in any state.
			found = all.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
				?? all.FirstOrDefault(o => o.name.StartsWith(name) && o.activeInHierarchy)
				?? all.FirstOrDefault(o => o.name == name);
		}
		if (found == null)
		{
			throw new ArgumentException("no object " + name);
		}
		return found;
	}

	public static void Send(GameObject target, string method, string argument)
	{
		if (argument == null)
		{
			target.SendMessage(method);
			return;
		}
		// A method taking one string is preferred; otherwise the first method with that name and
		// at least one parameter is used, searching component by component.
		MethodInfo info = target.GetComponents<MonoBehaviour>()
			.Select(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
				?? b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => m.Name == method && m.GetParameters().Length >= 1))
			.FirstOrDefault(m => m != null);
		if (info == null)
		{
			throw new ArgumentException("no method " + method + " on " + target.name);
		}
		Type type = info.GetParameters()[0].ParameterType;
		// Enum parameters are parsed by member name, and other types go through Convert, so "2"
		// becomes 2 for an int parameter.
		object value = type.IsEnum ? Enum.Parse(type, argument) : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
		target.SendMessage(method, value);
	}

	public static string Show()
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		Component[] debug = { The.guiControl.debugMenu.transform, The.guiControl.debugConsole.transform };
		foreach (Component screen in UnityEngine.Object.FindObjectsOfType<MenuScreen>().Where(s => s.open).Concat<Component>(debug.Where(d => d.gameObject.activeInHierarchy)))
		{
			text.AppendLine("[" + screen.name + "]");
			foreach (Text label in screen.GetComponentsInChildren<Text>())
			{
				text.AppendLine("  " + gmTerminator.gm.gmst_getThePath(label.gameObject));
			}
		}
		text.Append("coins " + The.guiControl.primaryCurrencyText.text + "  gems " + The.guiControl.secondaryCurrencyText.text);
		return text.ToString();
	}
}
