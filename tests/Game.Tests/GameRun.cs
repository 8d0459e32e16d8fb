using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player from Scene_Splash on a prefs file of its own, as the program itself starts.
public static class GameRun
{
	public static void Launch(string prefs = "")
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(file, prefs.Replace("; ", "\n").Replace("=", "\t") + (prefs == "" ? "" : "\n"));
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		Player.Start();
	}

	// A returning player who has a name and has seen the tutorial, on the start screen.
	public static void ToStartScreen(string name = "Tester")
	{
		Launch("initGame=1; Setting_Music=1; Setting_Audio=1; openCourse=0; hightScore=0; initUser=1; userName=" + name);
		Player.Wait(12);
	}

	public static string Output() { lock (Engine.output) return Engine.output.ToString(); }
	public static string Screen() { return Player.Screen(); }
}
