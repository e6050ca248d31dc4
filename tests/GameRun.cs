using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
	public readonly string dataPath;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	public GameRun(bool launch = true)
	{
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
		foreach (Type type in typeof(GuiControl).Assembly.GetTypes().Concat(typeof(Heyzap.HeyzapAds).Assembly.GetTypes().Where(t => t.Namespace == "Heyzap")))
		{
			if (type.TypeInitializer != null && !type.IsGenericTypeDefinition)
			{
				type.TypeInitializer.Invoke(null, null);
			}
		}
		GameScene.Start();
	}

	public GameRun Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		return this;
	}

	public string Output
	{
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
			Directory.Delete(dataPath, true);
		}
		catch (IOException)
		{
		}
	}
}
