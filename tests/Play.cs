using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new start of the game, as `dotnet run --project example` makes it, with its own prefs file.
/// </summary>
static class Play
{
	public const string Played = "int\tTutorial\t1\n";

	/// <summary>
	/// Starts with these lines in the prefs file, and the statics a new process would have.
	/// </summary>
	public static void Start(string prefs = "")
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.FilePath, prefs);
		World.Coins = 0;
		World.Score = 0;
		World.INPAUSEMENU = false;
		World.Easy = World.Hard = false;
		World.WorldUndead();
		Time.timeScale = 1;
		Engine.Quit = false;
		Program.Begin();
	}

	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string command in commands)
		{
			Program.Command(command, output);
		}
		return output.ToString();
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects.Find(g => g.name == name);
	}

	public static List<GameObject> All(string name)
	{
		return Engine.Objects.FindAll(g => g.name == name);
	}

	/// <summary>
	/// The drawn width of the planet's health bar, which is its health.
	/// </summary>
	public static float Health()
	{
		return GUI.Drawn.Find(d => d.Label == "Health Bar").Position.width;
	}
}
