using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player from Scene_Splash on a prefs file of its own, as the program itself starts.
public static class GameRun
{
	public static void Launch(string prefs = "", string host = null)
	{
		Environment.SetEnvironmentVariable("WWW_HOST", host ?? "127.0.0.1:" + FreePort());
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(file, prefs.Replace("; ", "\n").Replace("=", "\t") + (prefs == "" ? "" : "\n"));
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		Player.Start();
	}

	public const string Returning = "initGame=1; Setting_Music=1; Setting_Audio=1; openCourse=0; hightScore=0; initUser=1; userName=Tester";
	public const string SeenTutorial = "; firstGame=1; firstUnknownMonster=1; firstNeglect=1; firstPatience=1; firstMonster_1=1; firstMonster_2=1; firstMonster_3=1; firstMonster_4=1; firstMonster_5=1; firstMonster_6=1; firstMonster_7=1; firstMonster_8=1; firstMonster_9=1; firstMonster_10=1";

	// A returning player who has a name, on the start screen.
	public static void ToStartScreen(string prefs = Returning, string host = null)
	{
		Launch(prefs, host);
		Player.Wait(12);
	}

	// A returning player who has seen the tutorial, in a run past its countdown.
	public static void StartRun(string prefs = Returning + SeenTutorial, string host = null)
	{
		ToStartScreen(prefs, host);
		Player.Tap("Button_Start");
		Player.Wait(6);
	}

	// Runs frames until the named object is active, up to the given seconds.
	public static GameObject WaitFor(string name, float seconds)
	{
		for (float waited = 0; waited <= seconds; waited += 0.2f)
		{
			if (GameObject.Find(name) != null) return GameObject.Find(name);
			Player.Wait(0.2f);
		}
		return null;
	}

	// The leaderboard server stand-in on a free local port.
	public static RankServer StartServer()
	{
		RankServer server = new RankServer("127.0.0.1:" + FreePort());
		server.Start();
		return server;
	}

	public static string Post(RankServer server, string path, string form)
	{
		return new System.Net.Http.HttpClient().PostAsync("http://" + server.Address + path, new System.Net.Http.StringContent(form,
			System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
	}

	public static int FreePort()
	{
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	// What the active object NAME shows, or null.
	public static string Shown(string name)
	{
		string[] path = name.Split(new[] { '/' }, 2);
		GameObject go = GameObject.Find(path[0]);
		if (go != null && path.Length > 1)
		{
			Transform child = go.transform.FindChild(path[1]);
			go = child == null ? null : child.gameObject;
		}
		if (go == null) return null;
		foreach (IScreenShow c in go.GetComponentsInChildren<IScreenShow>())
			if (((Component)c).gameObject == go && c.ScreenText != null) return c.ScreenText;
		return null;
	}

	public static string Output() { lock (Engine.output) return Engine.output.ToString(); }
}
