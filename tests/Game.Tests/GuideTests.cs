using UnityEngine;
using Xunit;

// The tutorial, pause and settings, the back key.
public class GuideTests
{
	[Fact]
	public void FirstRunWaitsOnTheExplanationThenGuidesEachFirstVisitorOnlyByItsOwnGesture()
	{
		GameRun.ToStartScreen();
		Player.Tap("Button_Start");
		// The explanation appears only after the countdown, and the calendar still reads zero
		// while it is shown.
		Player.Wait(6);
		Assert.NotNull(GameObject.Find("Explain_Game"));
		Player.Wait(3);
		Assert.Equal("00年00月", GameRun.Shown("Text_Time"));
		Player.Tap("Explain_Game");
		Player.Wait(0.5f);
		Assert.Null(GameObject.Find("Explain_Game"));

		CourseManager course = CourseManager.instance;
		bool finger = false, arrow = false;
		// Up to 300 steps of 0.2 s, about 60 s of play, to meet both a tapped and a swiped first
		// visitor.
		for (int i = 0; i < 300 && !(finger && arrow); i++)
		{
			Player.Wait(0.2f);
			// Tapping the score text moves past an ordinary step, as in StartTests.
			if (course.courseType == CourseType.CourseType_Ordinary) Player.Tap("Text_Score");
			if (course.courseType != CourseType.CourseType_Click && course.courseType != CourseType.CourseType_Slide) continue;
			bool good = course.courseType == CourseType.CourseType_Click;
			Monster m = course.courseMonster.GetComponent<Monster>();
			Assert.Equal(good ? MonsterType.Monster_Good : MonsterType.Monster_Bad, m.monsterType);
			Assert.NotNull(GameObject.Find(good ? "Course_Finger(Clone)" : "Course_Arrow(Clone)"));
			Assert.NotNull(GameObject.Find("Explain_Monster_" + m.monsterIndex));
			// While a monster is being explained, the pause button and the wrong gesture must both
			// be ignored: no pause panel opens and the course monster stays the same.
			Player.Tap("Button_Pause_Open");
			if (good) Player.Swipe(m.name); else Player.Tap(m.name);
			Player.Wait(1);
			Assert.Null(GameObject.Find("UI_GamePause(Clone)"));
			Assert.Same(m.gameObject, course.courseMonster);
			// Good monsters take a tap (finger) and bad ones a swipe (arrow), the opposite of the
			// gesture tried above.
			if (good) Player.Tap(m.name); else Player.Swipe(m.name);
			Player.Wait(0.2f);
			Assert.NotSame(m.gameObject, course.courseMonster);
			Assert.False(m.isClick);
			finger |= good;
			arrow |= !good;
		}
		Assert.True(finger && arrow);
		// Guiding visitors must never end the run.
		Assert.False(GameManager.instance.getEnd());
	}

	[Fact]
	public void TurningTheTutorialOnReplaysItOnTheNextRun()
	{
		GameRun.StartRun();
		Assert.Null(GameObject.Find("Explain_Game"));
		Player.Tap("Button_Pause_Open");
		Player.Tap("Button_Course");
		Assert.True(DataManager.getOpenCourse());
		Player.Tap("Button_CloseAll");
		Player.Wait(6);
		Assert.NotNull(GameObject.Find("Explain_Game"));
		Assert.False(DataManager.getOpenCourse());
	}

	[Fact]
	public void PauseFreezesTheRunAndKeepsMusicAndSoundOffAcrossARestart()
	{
		GameRun.StartRun();
		Assert.NotNull(GameObject.Find("Music"));
		Player.Tap("Button_Pause_Open");
		Assert.NotNull(GameObject.Find("Bottom_Game"));
		Assert.Null(GameObject.Find("Bottom_Start"));
		string time = GameRun.Shown("Text_Time");
		Player.Tap("Button_Music");
		Player.Tap("Button_Audio");
		Player.Wait(3);
		Assert.Null(GameObject.Find("Music"));
		Assert.Equal(time, GameRun.Shown("Text_Time"));
		int mark = GameRun.Output().Length;
		Player.Tap("Button_Pause_Close");
		Player.Wait(3);
		Assert.Null(GameObject.Find("UI_GamePause(Clone)"));
		Assert.NotEqual(time, GameRun.Shown("Text_Time"));
		Assert.DoesNotContain("audio:", GameRun.Output().Substring(mark));

		Player.Start();
		Player.Wait(12);
		Assert.Null(GameObject.Find("Music"));
		Player.Tap("Button_Setting");
		Assert.NotNull(GameObject.Find("Bottom_Start"));
		Assert.Null(GameObject.Find("Bottom_Game"));
		Assert.Equal("sprite Button_Audio_OFF", GameRun.Shown("Button_Music"));
		Assert.Equal("sprite Button_Audio_OFF", GameRun.Shown("Button_Audio"));
		Assert.DoesNotContain("audio:", GameRun.Output());
		Player.Tap("Button_Setting_Close");
		Assert.Null(GameObject.Find("UI_GamePause(Clone)"));
	}

	[Fact]
	public void BackKeyFreezesTimeUntilCancelAndConfirmQuits()
	{
		GameRun.StartRun();
		Player.Key("escape");
		Assert.NotNull(GameObject.Find("UI_Escape(Clone)"));
		string time = GameRun.Shown("Text_Time");
		Player.Wait(3);
		Assert.Equal(time, GameRun.Shown("Text_Time"));
		Player.Tap("Button_Escape_Cancle");
		Player.Wait(3);
		Assert.Null(GameObject.Find("UI_Escape(Clone)"));
		Assert.NotEqual(time, GameRun.Shown("Text_Time"));
		Assert.False(Engine.quit);
		Player.Key("escape");
		Player.Tap("Button_Escape_Confirm");
		Assert.True(Engine.quit);
	}
}
