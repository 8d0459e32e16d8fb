/*
 * Launches the game through GameRun and checks the first-run path. It first passes through
 * Scene_Loading, then reaches Scene_Game with default settings and exactly one logged server
 * request. Confirming a picked name stores it URL-escaped and posts a rank row with score 0.
 * Tapping Start plays the countdown before the calendar begins to advance.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Launch, the name picker, starting a run.
public class StartTests
{
	[Fact]
	public void LaunchTypesALoadingLineThenReachesTheGameWithFirstRunSettings()
	{
		RankServer server = GameRun.StartServer();
		try
		{
			GameRun.Launch("", server.Address);
			Player.Wait(4);
			Assert.Equal("Scene_Loading", SceneLoader.loadedScene);
			Assert.False(string.IsNullOrWhiteSpace(GameRun.Shown("Label_Text")));
			Player.Wait(10);
			Assert.Equal("Scene_Game", SceneLoader.loadedScene);
			Assert.True(DataManager.getInitGame() && DataManager.getSetting_Music() && DataManager.getSetting_Audio() && DataManager.getOpenCourse());
			Assert.Equal(0, DataManager.getHightScore());
			// Assert.Single fails unless the server logged exactly one entry, and that entry must
			// begin with "BasicData@".
			Assert.StartsWith("BasicData@", Assert.Single(server.Logs));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void ConfirmingANameStoresItEscapedSendsRankZeroAndWelcomesThePlayer()
	{
		RankServer server = GameRun.StartServer();
		try
		{
			GameRun.Launch("", server.Address);
			Player.Wait(14);
			Assert.False(DataManager.getInitUser());
			Player.Tap("Button_Start");
			Player.Wait(1);
			// Before a name is confirmed, tapping Start plays no KaiShiYouXi audio and the scene
			// stays the same.
			Assert.DoesNotContain("audio: KaiShiYouXi", GameRun.Output());
			Assert.Equal("Scene_Game", SceneLoader.loadedScene);

			Player.Tap("Button_User_Roll");
			string name = GameRun.Shown("Label_Name");
			// The rolled name must be one listed in Config/UserName.txt.
			Assert.Contains(name, File.ReadAllText(Path.Combine(Resources.Folder, "Config/UserName.txt")));
			Player.Tap("Button_User_Confirmation");
			Player.Wait(1);
			Assert.True(DataManager.getInitUser());
			Assert.Equal(WWW.EscapeURL(name), DataManager.getUserName());
			Assert.Equal(name, GameRun.Shown("User_Welcome_Prefab(Clone)/Label_Name"));
			string ranks = GameRun.Post(server, "/rank/range", "uid=" + SystemInfo.deviceUniqueIdentifier + "&count=5");
			Assert.Contains("\"userName\":\"" + name + "\",\"userScore\":0", ranks);

			Player.Tap("Button_User_Shift");
			Player.Wait(1);
			Assert.NotNull(GameObject.Find("User_Prefab(Clone)"));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void TappingStartRunsTheCountdownThenTheCalendar()
	{
		GameRun.ToStartScreen();
		Player.Tap("Button_Start");
		Player.Wait(10);
		string output = GameRun.Output();
		// The "321" audio must be logged before the "GO" audio.
		Assert.True(output.IndexOf("audio: 321") < output.IndexOf("audio: GO"));
		Assert.Equal("0", GameRun.Shown("Text_Score"));
		// The calendar still reads "00年00月" while Explain_Game is shown, and it moves only after
		// Text_Score is tapped and some time has passed.
		Assert.Equal("00年00月", GameRun.Shown("Text_Time"));
		Assert.NotNull(GameObject.Find("Explain_Game"));
		Player.Tap("Text_Score");
		Player.Wait(5);
		Assert.NotEqual("00年00月", GameRun.Shown("Text_Time"));
	}
}
