/*
 * Drives the game through the GameRun and Player helpers and checks the ranking panel by reading
 * its labels. The first test seeds two scores on a local RankServer, opens and closes the panel,
 * plays a run until UI_BuZuoWei(Clone) appears, and checks the stored score and title. The second
 * test answers every request with one fixed reply from a bare HttpListener. The third test gives
 * no server address. Rows and Row turn the panel into one comparable string, and SignIns counts
 * sign-in calls in the game's output.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The leaderboard: score and title sent at each game over, the ranking panel, sign-in, failure.
public class RankTests
{
	// The panel's rows top to bottom, then its own row if shown, each "index name score".
	static string Rows()
	{
		// The panel must be open here, because otherwise Find returns null and reading transform
		// throws.
		Transform rank = GameObject.Find("UI_Rank(Clone)").transform;
		List<string> rows = new List<string>();
		float y = float.MaxValue;
		// GetComponentsInChildren also yields Grid itself and the labels inside each row, so only
		// direct children of Grid count as rows.
		foreach (Transform row in rank.Find("Child/ScrollView/Grid").GetComponentsInChildren<Transform>())
			if (row.parent.name == "Grid")
			{
				// y starts at float.MaxValue, so the first row always passes. Every later row must
				// sit strictly lower than the one before it, which ties the hierarchy order to the
				// order on screen.
				Assert.True(row.localPosition.y < y);
				y = row.localPosition.y;
				rows.Add(Row(row));
			}
		// With no grid rows and the Self row hidden, Join returns "", which the no-server test
		// expects.
		if (rank.Find("Child/Self").gameObject.activeSelf) rows.Add("self " + Row(rank.Find("Child/Self")));
		return string.Join(" | ", rows);
	}

	static string Row(Transform row)
	{
		return row.Find("Label_Index").GetComponent<UILabel>().text + " " + row.Find("Label_Name").GetComponent<UILabel>().text
			+ " " + row.Find("Label_Score").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Splitting on the marker gives one more piece than it has matches, so one call gives two
	/// pieces and a count of 1.
	/// </summary>
	static int SignIns() { return GameRun.Output().Split("android: com.unity3d.player.UnityPlayer.currentActivity.OpenLogin").Length - 1; }

	[Fact]
	public void PanelListsServerRowsSignsInOnceGameOverSendsScoreAndTitleAndClosingReturnsToIt()
	{
		RankServer server = GameRun.StartServer();
		try
		{
			string uid = SystemInfo.deviceUniqueIdentifier;
			// Beta is pushed before Alpha, so the expected order 500 then 300 shows that rows are
			// sorted by score rather than by arrival.
			GameRun.Post(server, "/rank/push", "uid=other-b&name=Beta&score=300&data=x");
			GameRun.Post(server, "/rank/push", "uid=other-a&name=Alpha&score=500&data=x");
			GameRun.ToStartScreen(GameRun.Returning + GameRun.SeenTutorial, server.Address);
			Player.Tap("Button_Rank");
			Player.Wait(1);
			Assert.Equal("1 Alpha 500 | 2 Beta 300", Rows());
			Assert.Equal(1, SignIns());
			Player.Tap("Button_Rank_Close");
			Player.Wait(1);
			Assert.Null(GameObject.Find("UI_Rank(Clone)"));

			Player.Tap("Button_Start");
			Assert.NotNull(GameRun.WaitFor("UI_BuZuoWei(Clone)", 120));
			Player.Wait(4);
			string title = GameRun.Shown("UI_BuZuoWei(Clone)/Child/Context/Label_Title"), score = GameRun.Shown("UI_BuZuoWei(Clone)/Child/Context/Label_Score");
			// The server is asked directly for the range around this device's uid, and the score
			// shown on screen must appear there under the name Tester.
			Assert.Contains("\"userName\":\"Tester\",\"userScore\":" + score + "}", GameRun.Post(server, "/rank/range", "uid=" + uid + "&count=5"));
			// The title shown on screen is stored as the Data of this device's row.
			Assert.Equal(title, server.Ranks[uid].Data);

			Player.Tap("Button_Rank_Open");
			Player.Wait(1);
			Assert.Null(GameObject.Find("UI_BuZuoWei(Clone)"));
			// The reply now includes this device's row, so Tester appears third in the grid and
			// again as the self row.
			Assert.Equal("1 Alpha 500 | 2 Beta 300 | 3 Tester " + score + " | self 3 Tester " + score, Rows());
			Assert.Equal(1, SignIns());
			Player.Tap("Button_Rank_Close");
			Player.Wait(4);
			Assert.Null(GameObject.Find("UI_Rank(Clone)"));
			// Closing the panel opened from UI_BuZuoWei brings that panel back with the same
			// title.
			Assert.Equal(title, GameRun.Shown("UI_BuZuoWei(Clone)/Child/Context/Label_Title"));
			Assert.True(GamePause.getGamePause()); // the run stays stopped behind its game over
			Assert.DoesNotContain("exception:", GameRun.Output());
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void AReplyWithoutTheOwnRowListsTheRowsAlone()
	{
		string address = "127.0.0.1:" + GameRun.FreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://" + address + "/");
		server.Start();
		// The reply has rankData but no row of the player's own, so the Self row stays hidden.
		byte[] reply = Encoding.UTF8.GetBytes("{\"result\":0,\"rankData\":[{\"userIndex\":1,\"userName\":\"Alpha\",\"userScore\":500},{\"userIndex\":2,\"userName\":\"Beta\",\"userScore\":300}]}");
		// Every request gets the same bytes. Close makes GetContext throw, and the empty catch
		// ends the loop.
		new Thread(() => { try { while (true) { HttpListenerContext ctx = server.GetContext(); ctx.Response.OutputStream.Write(reply); ctx.Response.Close(); } } catch { } }) { IsBackground = true }.Start();
		try
		{
			GameRun.ToStartScreen(GameRun.Returning + GameRun.SeenTutorial, address);
			Player.Tap("Button_Rank");
			Player.Wait(1);
			Assert.Equal("1 Alpha 500 | 2 Beta 300", Rows());
			Assert.DoesNotContain("exception:", GameRun.Output());
		}
		finally { server.Close(); }
	}

	[Fact]
	public void WithNoServerThePanelListsNothingAndTheGameGoesOn()
	{
		// No address is given, so rank requests have nothing to reach.
		GameRun.ToStartScreen(GameRun.Returning + GameRun.SeenTutorial);
		Player.Tap("Button_Rank");
		Player.Wait(1);
		Assert.Equal("", Rows());
		Player.Tap("Button_Rank_Close");
		Player.Wait(1);
		Assert.Null(GameObject.Find("UI_Rank(Clone)"));
		Player.Tap("Button_Start");
		Player.Wait(8);
		// The time label leaving "00年00月" shows that the run advances even though the rank calls
		// fail.
		Assert.NotEqual("00年00月", GameRun.Shown("Text_Time"));
		Assert.NotNull(GameRun.WaitFor("UI_BuZuoWei(Clone)", 120));
		Player.Wait(4);
		Assert.NotNull(GameRun.Shown("UI_BuZuoWei(Clone)/Child/Context/Label_Title"));
		Assert.DoesNotContain("exception:", GameRun.Output());
	}
}
