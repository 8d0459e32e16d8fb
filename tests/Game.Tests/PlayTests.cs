using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MonsterType;

// Visitors, calendar, titles, achievements, desk props, game over.
public class PlayTests
{
	/// <summary>
	/// Gives -1 when the score text is missing or not a whole number, so a comparison fails instead
	/// of throwing.
	/// </summary>
	static int Score() => int.TryParse(GameRun.Shown("Text_Score"), out int s) ? s : -1;
	/// <summary>
	/// The year is the first two characters of the calendar text: "15年03月" gives 15, and a missing
	/// text gives -1.
	/// </summary>
	static int Year() => int.TryParse(GameRun.Shown("Text_Time")?.Substring(0, 2), out int y) ? y : -1;
	static bool At(string prop, string marker) => Vector3.Distance(GameObject.Find(prop).transform.position, GameObject.Find(marker).transform.position) < 0.01f;
	/// <summary>
	/// Patience above 2 is capped, so a visitor with currentPatience 5 scores monsterScores[2].
	/// </summary>
	static int Points(Monster m) => m.monsterScores[Math.Min(m.currentPatience, 2)]; // as the game scores a handled visitor

	// A visitor arrived at the head of its row, where nothing covers it.
	static Monster Head(MonsterType? type = null) => GameObject.Find("MonsterManager").GetComponentsInChildren<Monster>().FirstOrDefault(m => m.isClick
		&& m.targetObject != null && m.targetObject.name.EndsWith("_1") && !m.currentAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Zou") && (type == null || m.monsterType == type));

	// A run whose calendar turns a month every given seconds.
	static void StartRun(float secondsPerMonth)
	{
		// Unlike GameRun.StartRun, this taps Start without waiting out the countdown, so callers
		// measure time from the tap.
		GameRun.ToStartScreen(GameRun.Returning + GameRun.SeenTutorial);
		// Set before the tap so the run uses the new pace from its first month.
		GameManager.instance.gameUpdateTime = secondsPerMonth;
		Player.Tap("Button_Start");
	}

	static void Handle(Monster m) { if (m.monsterType == Monster_Good) Player.Tap(m.name); else Player.Swipe(m.name); }

	// Runs until done; with play, handles a head visitor each step, as a good player keeps up.
	static bool Until(Func<bool> done, float seconds, bool play = false)
	{
		// Each step is 0.2 s of frames, so 30 seconds allows 150 checks.
		for (float t = 0; t < seconds; t += 0.2f)
		{
			if (done()) return true;
			// A visitor is handled only between checks, never after the last one.
			if (play && Head() != null) Handle(Head());
			Player.Wait(0.2f);
		}
		// A final check after the time runs out, so a condition met during the last wait still
		// counts.
		return done();
	}

	// Plays until done, then lets the last handled visitors' points land (2.3 s since).
	static void PlayThenSettle(Func<bool> done, float seconds = 30)
	{
		Assert.True(Until(done, seconds, true));
		Player.Wait(2.1f);
	}

	/// <summary>
	/// Seconds into the prop's current animator state: normalizedTime 0.5 of a 3 s clip gives 1.5.
	/// </summary>
	static float Seconds(string prop) { AnimatorStateInfo info = GameObject.Find(prop).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0); return info.normalizedTime * info.length; }

	static void TapProp(string prop, string state, int points, bool lasts = false)
	{
		// A state already showing may end while points settle, a ring or steam (3 s) that began before them too: then it is awaited afresh.
		for (int tries = 0; tries < 3 && (tries == 0 || GameRun.Shown(prop) != state || lasts && Seconds(prop) > 2.5f); tries++) PlayThenSettle(() => GameRun.Shown(prop) == state);
		// Read after settling, so only this tap's points separate it from the final score.
		int before = Score();
		Player.Tap(prop);
		// The flying text shows the award at once; the score changes only when it lands, within
		// the next 1.5 s.
		Assert.Equal("+" + points, GameRun.Shown("AddScore_Prefab(Clone)/Text"));
		Player.Wait(1.5f);
		Assert.Equal(before + points, Score());
	}

	/// <summary>
	/// A good head visitor is approved by a tap and a bad one is swiped away. Play then stops, and
	/// the waiting visitors bring a -50 neglect warning and then the neglect panel. A second run
	/// taps a bad visitor instead, which opens the bribe panel.
	/// </summary>
	[Fact]
	public void VisitorsScoreWhenApprovedOrSentAwayAndEndTheRunWhenNeglectedOrBribed()
	{
		GameRun.StartRun();
		PlayThenSettle(() => Head(Monster_Good) != null);
		Monster good = Head(Monster_Good);
		int before = Score();
		Player.Tap(good.name);
		Assert.Equal("sprite ui_right", GameRun.Shown("UI_Result(Clone)"));
		Assert.Equal(before + Points(good), Score());

		Assert.True(Until(() => Head(Monster_Bad) != null, 30, true));
		Monster bad = Head(Monster_Bad);
		before = Score();
		Player.Swipe(bad.name);
		Assert.Equal("anim Fei", bad.currentAnimator.ScreenText);
		Assert.NotEmpty(GameObject.Find("OtherManager").GetComponentsInChildren<Component_Fly>());
		Assert.True(Score() > before);

		// Waits past the swipe's landing points, so the later drop comes from neglect alone.
		Player.Wait(2.5f);
		before = Score();
		Assert.NotNull(GameRun.WaitFor("Text_Warning(Clone)", 40));
		Assert.Equal("-50", GameRun.Shown("Text_Warning(Clone)/Text"));
		Assert.NotNull(GameObject.Find("Neglect_1"));
		Assert.True(Score() < before);
		Assert.NotNull(GameRun.WaitFor("UI_BuZuoWei(Clone)", 60));

		GameRun.StartRun();
		Assert.True(Until(() => Head(Monster_Bad) != null, 30, true));
		Monster bribe = Head(Monster_Bad);
		Player.Tap(bribe.name);
		Assert.NotNull(GameRun.WaitFor("UI_ShuangGui(Clone)", 3));
		Player.Wait(3.5f);
		// The expected tip for each monsterIndex; null where that index has no tip text.
		string[] tips = { null, "您收了富婆的贿赂!", null, "您收了地产商的房产!", null, "美女诱惑了您!", null, "您收了艺术家的字画!", null, null, "您收了外宾的宝石!" };
		Assert.Equal(tips[bribe.monsterIndex], GameRun.Shown("UI_ShuangGui(Clone)/Child/Context/Label_Tips"));
	}

	[Fact]
	public void TheCalendarPaysItsTenAndTwentyYearBonusesAndRetiresAtThirty()
	{
		StartRun(0.03f); // a month a frame: no visitor runs out of patience before retirement
		List<string> shown = new List<string>();
		// At one month per frame, sampling every frame catches each month's text, with 600 frames
		// as a cap.
		for (int frames = 0; Year() < 1 && frames < 600; frames++) { shown.Add(GameRun.Shown("Text_Time")); Player.Frames(1); }
		Assert.Equal(12, shown.Where(t => t?.StartsWith("00年") == true).Distinct().Count()); // 00 to 11, then 01年00月
		Assert.True(Until(() => Year() == 15, 30));
		Assert.Matches("^15年(0\\d|1[01])月$", GameRun.Shown("Text_Time"));
		// By year 15 only the 10-year bonus has been paid, since no visitor is handled.
		Assert.Equal(1000, Score());
		Assert.True(Until(() => Year() == 25, 10));
		// The 20-year bonus adds 2000 on top of the first 1000.
		Assert.Equal(3000, Score());
		Assert.NotNull(GameRun.WaitFor("UI_TuiXiu(Clone)", 10));
		// Retirement stops the calendar at the start of year 30.
		Assert.Equal("30年00月", GameRun.Shown("Text_Time"));
	}

	[Fact]
	public void ScorePastATitleThresholdPromotesAndADropDemotes()
	{
		// A month every 4 frames: the 10-year bonus lands before any visitor runs out of patience, the 20-year one after.
		StartRun(0.12f);
		// 120 months at 0.12 s each make 14.4 s to the 10-year bonus, well inside 40.
		Assert.True(Until(() => Score() == 1000, 40));
		Player.Wait(1);
		Assert.Equal("科员", GameRun.Shown("Text_Title"));
		Assert.True(At("Clock", "Clock_Target"));
		// No visitor is handled here, so the score can only fall, through penalties.
		Assert.True(Until(() => Score() < 1000, 20));
		Player.Wait(1);
		Assert.Equal("办事员", GameRun.Shown("Text_Title"));
		// The clock moves to its target on promotion and back to its start on demotion.
		Assert.True(At("Clock", "Clock_Begin"));
	}

	[Fact]
	public void TheThirdHandledVisitorEarnsTheFirstAchievementAndComboDoublesAwards()
	{
		GameRun.StartRun();
		for (int handled = 0; handled < 3; handled++)
		{
			Player.Wait(2.5f);
			Assert.True(Until(() => Head() != null, 30));
			Handle(Head());
		}
		UI_Tips tip = GameObject.Find("TipsManager").GetComponentsInChildren<UI_Tips>().Single(t => t.GetComponent<tk2dSprite>().ScreenText == "sprite Tips_9");
		Assert.Equal("+100", tip.textScore.text);
		GameObject text = tip.textScore.gameObject;
		int before = Score();
		// The loop ends on the frame that destroys the award text, and before holds the score from
		// just before that frame, so the 100 must land within it.
		for (int frames = 0; text != null && frames < 90; frames++) { before = Score(); Player.Frames(1); }
		Assert.Equal(before + 100, Score());

		PlayThenSettle(() => GameManager.instance.getClickMode() == ClickMode.ClickMode_Combo && Head(Monster_Good) != null, 120);
		Assert.Contains("audio: XingYunLiuShui_ON", GameRun.Output());
		Monster good = Head(Monster_Good);
		before = Score();
		Player.Tap(good.name);
		// In combo mode the visitor's points count twice.
		Assert.Equal(before + 2 * Points(good), Score());
	}

	[Fact]
	public void DeskPropsPayThroughTheFlyingScore()
	{
		GameRun.StartRun();
		TapProp("Phone", "anim Phone", 500, true);
		Assert.True(Until(() => Score() >= 4500, 120, true)); // 科长: the light, paper and cup come onto the desk
		TapProp("Light", "anim Light_OFF", 100);
		// Tapping the light while it is off turns it on.
		Assert.Equal("anim Light_ON", GameRun.Shown("Light"));
		TapProp("Paper", "anim None", 100);
		TapProp("Cup", "anim Cup_Steam", 100, true);
	}

	[Fact]
	public void GameOverShowsTheRunKeepsTheHighScoreAndItsButtonsWork()
	{
		string panel = "UI_TuiXiu(Clone)", context = panel + "/Child/Context/", badge = panel + "/Child/New_Record";
		StartRun(0.03f); // retirement in 13 s with 3000 in bonuses, nothing else
		Assert.NotNull(GameRun.WaitFor(panel, 30));
		Player.Wait(4);
		// The panel shows the month without padding, unlike the calendar's "30年00月".
		Assert.Equal(new[] { "副科长", "3000", "30年0月" }, new[] { "Label_Title", "Label_Score", "Label_Time" }.Select(l => GameRun.Shown(context + l)));
		Assert.NotNull(GameRun.Shown(badge));
		Assert.Equal(3000, DataManager.getHightScore());

		Player.Tap("Button_NewGame");
		Player.Wait(1);
		Assert.Null(GameObject.Find(panel));
		// A new game restarts the score at zero.
		Assert.Equal(0, Score());
		Assert.NotNull(GameRun.WaitFor(panel, 30));
		Player.Wait(4);
		Assert.Equal("3000", GameRun.Shown(context + "Label_Score"));
		Assert.Null(GameRun.Shown(badge)); // equalled, not beaten
		Assert.Equal(3000, DataManager.getHightScore());

		// Going back to the start screen and starting again reaches the same panel, whose close
		// button removes it.
		Player.Tap("Button_Return_Start");
		Player.Wait(2);
		Assert.Null(GameObject.Find(panel));
		Player.Tap("Button_Start");
		Assert.NotNull(GameRun.WaitFor(panel, 30));
		Player.Wait(4);
		Player.Tap("Button_GameOver_Close");
		Player.Wait(1);
		Assert.Null(GameObject.Find(panel));
	}
}
