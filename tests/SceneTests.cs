/*
 * Drives the game's scenes frame by frame through FrameRunner, tapping named objects and advancing
 * simulated time with Wait and Step, then checks the scene name, the shared GlobalValues and the
 * audio player's state. Several tests set GlobalValues fields before loading a scene, so that
 * scene starts from those values. Output that is not on screen, such as ads and leaderboard
 * reports, is checked by searching the text in log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scenes and what goes from one to the next: the music, the pause panel, the result and the leaderboard.</summary>
public class SceneTests : GameTest {
	[Fact]
	public void TheScenesLeadFromTheOpeningThroughARoundToTheResult() {
		GlobalValues.TIME_COUNT = 2;
		FrameRunner.Load(Scenes.First);
		Wait(2.6f);
		Assert.Equal("story", FrameRunner.sceneName);
		Tap("storyBtn");
		Assert.NotNull(Find("stopBtn"));
		Wait(1.1f);
		Assert.Equal("start", FrameRunner.sceneName);
		Tap("startBtn");
		Wait(1.1f);
		Assert.Equal("start", FrameRunner.sceneName);
		// The scene is still start 1.1 seconds after the first tap, so only this second tap leads
		// to main.
		Tap("startBtn");
		Wait(1.1f);
		Assert.Equal("main", FrameRunner.sceneName);
		// The scene is still main after this wait and is result 1.1 seconds later, so the switch
		// falls between the two.
		Wait(0.9f + 2 + 3);
		Assert.Equal("main", FrameRunner.sceneName);
		Wait(1.1f);
		Assert.Equal("result", FrameRunner.sceneName);
	}

	[Fact]
	public void OneAudioPlayerMadeByEverySceneNeedPlaysEachScenesMusic() {
		FrameRunner.Load("story");
		GameObject player = GlobalValues.audioPlayerObj;
		AudioSource music = player.GetComponent<AudioSource>();
		Wait(1.1f);
		Assert.Equal(("audioBGMMain", true, true), (music.clip.name, music.loop, music.isPlaying));
		FrameRunner.Load("main");
		Wait(0.1f);
		// The same player object survives the scene load, and only one root carries an
		// AudioPlayer, so loading a scene does not add a second player.
		Assert.Same(player, GlobalValues.audioPlayerObj);
		Assert.Single(FrameRunner.Roots(), root => root.GetComponent<AudioPlayer>() != null);
		Assert.Equal(("audioBGMGame", 1f), (music.clip.name, music.pitch));
		Tap("pauseBtn");
		// Pausing mutes every AudioSource on the player, and tapping menu unmutes them again.
		Assert.All(player.GetComponents<AudioSource>(), source => Assert.True(source.mute));
		Wait(2.1f);
		Tap("menuBtn");
		Assert.All(player.GetComponents<AudioSource>(), source => Assert.False(source.mute));
		// Right after the menu tap the music is stopped; once start loads, it plays the main clip
		// again.
		Assert.False(music.isPlaying);
		Wait(1.1f);
		Assert.Equal("start", FrameRunner.sceneName);
		Assert.Equal(("audioBGMMain", true), (music.clip.name, music.isPlaying));
		FrameRunner.Load(Scenes.First);
		FrameRunner.Step();
		Assert.Same(player, GlobalValues.audioPlayerObj);
		Assert.Single(FrameRunner.Roots(), root => root.GetComponent<AudioPlayer>() != null);
	}

	[Fact]
	public void PauseHoldsTheRoundUntilContinueAndRetryAndMenuLeaveIt() {
		FrameRunner.Load("main");
		Tap("readyGo");
		Wait(1.1f);
		TimeCount clock = Get<TimeCount>("time");
		Transform cat = Find("cat").transform;
		Tap("pauseBtn");
		float x = cat.localPosition.x;
		int time = clock.time;
		Wait(1);
		Assert.False(Get<Button>("continueBtn").interactable);
		Wait(1.1f);
		Assert.Equal(1, Get<CanvasGroup>("pausePanel").alpha);
		// While paused, neither the cat's position nor the clock changes.
		Assert.Equal((x, time), (cat.localPosition.x, clock.time));
		Tap("continueBtn");
		Assert.Null(Find("pausePanel"));
		Wait(1.1f);
		// After continuing, 1.1 seconds takes exactly one step off the clock and the cat moves on.
		Assert.Equal(time - 1, clock.time);
		Assert.True(cat.localPosition.x > x);

		Tap("pauseBtn");
		FrameRunner.Step();
		Tap("retryBtn");
		// Two frames after retry, the round is back at TIME_COUNT and readyGo shows again.
		Wait(2 * FrameRunner.frameSeconds);
		Assert.Equal(GlobalValues.TIME_COUNT, Get<TimeCount>("time").time);
		Assert.NotNull(Find("readyGo"));
		Tap("pauseBtn");
		Wait(2.1f);
		Tap("menuBtn");
		FrameRunner.Step();
		Assert.Equal("start", FrameRunner.sceneName);

		FrameRunner.Load("result");
		Wait(2.1f);
		Tap("retryBtn");
		FrameRunner.Step();
		Assert.Equal("main", FrameRunner.sceneName);
		FrameRunner.Load("result");
		Wait(2.1f);
		Tap("titleBtn");
		FrameRunner.Step();
		Assert.Equal("start", FrameRunner.sceneName);
	}

	[Fact]
	public void TheResultSavesTheHighScoreUpToItsCeilingAndTheNextStartReadsItBack() {
		// The displayed high score of "999999" is MAX_SCORE. The score of 999999 + 1234 = 1001233
		// appears as its last six digits, "001233".
		GlobalValues.score = GlobalValues.MAX_SCORE + 1234;
		GlobalValues.allFoodCount = 42;
		FrameRunner.Load("result");
		FrameRunner.Step();
		Assert.Equal(("001233", "999999", "042"), (Shown("score"), Shown("highScore"), Shown("foodCount")));
		Assert.NotNull(Find("newRecord"));
		// The buttons are still locked at 1.9 seconds and usable by 2.0 seconds.
		Wait(1.9f);
		Assert.False(Get<Button>("retryBtn").interactable);
		Wait(0.1f);
		Assert.True(Get<Button>("retryBtn").interactable && Get<Button>("titleBtn").interactable);

		NewStart();
		FrameRunner.Load(Scenes.First);
		// After NewStart, loading the first scene reads back the saved high score, which was
		// capped at MAX_SCORE.
		Assert.Equal(GlobalValues.MAX_SCORE, GlobalValues.highScore);
		GlobalValues.score = 4300;
		FrameRunner.Load("result");
		FrameRunner.Step();
		// A score of 4300 is below the stored high score, so the high score stays the same and no
		// newRecord appears.
		Assert.Equal("999999", Shown("highScore"));
		Assert.Null(Find("newRecord"));
	}

	[Fact]
	public void EveryThirdResultShowsAnAd() {
		for (int visit = 1; visit <= 2 * GlobalValues.AD_COUNT; visit++) {
			FrameRunner.Load("result");
			Wait(0.1f);
			// The integer division counts the ads shown so far. For example, with AD_COUNT of 3,
			// visits 1 and 2 expect 0 ads, visits 3 to 5 expect 1, and visit 6 expects 2.
			Assert.Equal(visit / GlobalValues.AD_COUNT, log.ToString().Split('\n').Count(line => line == "Advertisement shown"));
		}
	}

	[Fact]
	public void TheLeaderboardButtonSignsInReportsTheHighScoreAndShowsTheBoard() {
		GlobalValues.highScore = 4300;
		FrameRunner.Load("start");
		FrameRunner.Step();
		Tap("rankBtn");
		// One tap both signs in the local user and logs a report of the current high score to the
		// Android leaderboard.
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Leaderboard " + GlobalValues.ANDROID_LEADERBOARD_ID + ": best 4300", log.ToString());
	}
}
