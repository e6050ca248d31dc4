/*
 * Gives each test a fresh game: its own temporary data folder, passed on through GAME_DATA_PATH,
 * console output captured into a string, and statics rebuilt before the scene starts. Tests chain
 * text commands through Do and read Output or screen states. Launch can run again on the same
 * folder to restart from its save. Dispose puts the console, engine and environment back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs share Console.Out, one environment variable and every static, which is why the assembly
/// turns off parallel test runs.
/// </summary>
public sealed class GameRun : IDisposable
{
	public readonly string dataPath;
	private readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Kept so that Dispose can put back the console that the constructor replaces.
	/// </summary>
	private readonly TextWriter console = Console.Out;

	public GameRun(bool launch = true)
	{
		// A new GUID on each run keeps folders apart between tests.
		dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Console.SetOut(output);
		if (launch)
		{
			Launch();
		}
	}

	public void Launch()
	{
		EngineHost.Reset();
		// Covers every type in the game assembly, and only those types of the second assembly that
		// sit in the named namespace.
		foreach (Type type in typeof(GuiControl).Assembly.GetTypes().Concat(typeof(Heyzap.HeyzapAds).Assembly.GetTypes().Where(t => t.Namespace == "Heyzap")))
		{
			// Statics without an initializer start from their default, as in a new process.
			foreach (FieldInfo field in type.IsGenericTypeDefinition ? new FieldInfo[0] : type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					// Value types get their zero value, for example 0, false or an all-zero
					// struct; reference fields get null.
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null && !type.IsGenericTypeDefinition)
			{
				// TypeInitializer.Invoke skips an initializer that has run: call its body instead.
				DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = init.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				// Runs after the field reset, so initializers put starting values over the
				// defaults.
				init.Invoke(null, null);
			}
		}
		GameScene.Start();
	}

	public GameRun Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			// "wait  0.5" becomes ["wait", "0.5"], because empty entries from doubled spaces are
			// dropped.
			Program.Command(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		return this;
	}

	public string Output
	{
		// Holds all text written since the constructor, across relaunches; tests save its length
		// and take a Substring to see only newer text.
		get { return output.ToString(); }
	}

	public string Show()
	{
		return Program.Show();
	}

	public static T Screen<T>(string name) where T : MenuScreen
	{
		return (T)MenuScreen.GetByName(name);
	}

	public static bool IsOpen(string name)
	{
		return MenuScreen.GetByName(name).open;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
		try
		{
			// An IOException is ignored, so a folder that is still in use does not fail the test.
			Directory.Delete(dataPath, true);
		}
		catch (IOException)
		{
		}
	}
}
