/*
 * Plays rounds of the main scene through FrameRunner, tapping and holding its buttons and waiting
 * in game seconds. It then checks GlobalValues and what the scene's images, animators, digits and
 * sounds show. Most tests start with StartRound and answer through Feed, which puts a chosen food
 * on a button before tapping it, so a request can be answered without searching the rows. Settings
 * such as TIME_FOOD_RATE or TIME_COUNT are changed before the scene loads; GameTest restores them
 * for the next test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A round in the main scene: the cat and its requests, the rows of food, the score, the clock and the fever.</summary>
public class RoundTests : GameTest {
	/// <summary>
	/// The query is deferred: each enumeration looks the buttons up by name in the scene loaded at
	/// that moment, so the static field keeps working after GameTest resets FrameRunner. Button i
	/// is in row i / FoodsInRow at place i % FoodsInRow.
	/// </summary>
	static readonly IEnumerable<FoodImgData> foods = Enumerable.Range(0, Scenes.FoodRows * Scenes.FoodsInRow)
		.Select(i => Get<FoodImgData>("food" + i / Scenes.FoodsInRow + "_" + i % Scenes.FoodsInRow));
	static GlobalValues.CatMoveState_ENUM cat => GlobalValues.catMoveState;

	/// <summary>Loads the main scene, taps the banner away and waits for the cat's slow walk.</summary>
	static void StartRound() {
		FrameRunner.Load("main");
		// One frame lets the scene's scripts start before the banner is tapped; the tap sets the
		// cat running, and within a second it reaches the slow walk.
		FrameRunner.Step();
		Tap("readyGo");
		Until(() => cat == GlobalValues.CatMoveState_ENUM.qBuffer, 1);
	}

	/// <summary>Puts the food on a button that still shows one, as a recycled row would, and taps it.</summary>
	static void Feed(int food) {
		// A fully opaque food image marks a button that still shows a food.
		FoodImgData button = foods.First(f => f.foodImg.GetComponent<Image>().color.a == 1);
		button.changeFoodImg(food);
		FrameRunner.Tap(button.gameObject);
	}

	[Fact]
	public void ARoundStartsAndTheCatRunsInWalksSlowlyThroughTheRequestAndRunsOutToTheNext() {
		FrameRunner.Load("main");
		// Half a second in, the banner still holds the round stopped; by 0.9 s it is gone and the
		// round runs.
		Wait(0.5f);
		Assert.True(GlobalValues.isStop);
		Wait(0.4f);
		Assert.Null(Find("readyGo"));
		Assert.False(GlobalValues.isStop);
		Transform catGroup = Find("cat").transform;
		Until(() => cat == GlobalValues.CatMoveState_ENUM.qBuffer, 0.5f);
		// The cat has just passed CAT_QFAST1_POS, by no more than the bound on its fast run.
		Assert.InRange(catGroup.localPosition.x, GlobalValues.CAT_QFAST1_POS, GlobalValues.CAT_QFAST1_POS + 2 * 100 * GlobalValues.CAT_FAST_SPEED1 / 60);
		float x = catGroup.localPosition.x;
		Wait(1);
		// The slow walk covers 40 to 50 units a second.
		Assert.InRange(catGroup.localPosition.x - x, 40, 50);
		List<int> answers = GlobalValues.answerNowList;
		// Left unanswered, the request runs out: the cat turns angry and leaves in qFast2. Then
		// the next cat comes in at qFast1 with a new answer list and a normal face, still left of
		// CAT_QFAST1_POS.
		Until(() => cat == GlobalValues.CatMoveState_ENUM.qFast2, 13);
		Assert.Equal("faceAngry0", Get<Image>("catFace").sprite.name);
		Until(() => cat == GlobalValues.CatMoveState_ENUM.qFast1, 1);
		Assert.NotSame(answers, GlobalValues.answerNowList);
		Assert.Equal("faceNormal0", Get<Image>("catFace").sprite.name);
		Assert.True(catGroup.localPosition.x < GlobalValues.CAT_QFAST1_POS);

		// Tapping the banner early starts the cat at once, and the banner is gone one frame later.
		FrameRunner.Load("main");
		FrameRunner.Step();
		Tap("readyGo");
		Assert.Equal(GlobalValues.CatMoveState_ENUM.qFast1, cat);
		FrameRunner.Step();
		Assert.Null(Find("readyGo"));
	}

	[Fact]
	public void TheRowsScrollRightAndComeBackAtTheLeftWithNewFoodsFasterWhileTheSpeedButtonIsHeld() {
		// No time food is drawn, so food 8 can only be on a button if set by hand.
		GlobalValues.TIME_FOOD_RATE = 0;
		StartRound();
		Transform rows = Find("foods").transform, webs = Find("webs").transform;
		Transform front = rows.GetChild(0), back = rows.GetChild(Scenes.FoodRows - 1), web = webs.GetChild(0);
		for (int i = 0; i < Scenes.FoodsInRow; i++) {
			// Food 8 marks the front row, to tell whether it gets new foods when it comes back.
			front.GetChild(i).GetComponent<FoodImgData>().changeFoodImg(8);
		}
		float x = back.localPosition.x;
		Wait(1);
		// The rows scroll right at about 30 units a second.
		Assert.InRange(back.localPosition.x - x, 29, 31);
		// The front row wraps to the back as the last child. The rows stay FOOD_DISTANCE apart,
		// each left of the one before, and the wrapped row's foods have been redrawn.
		Until(() => front.GetSiblingIndex() != 0, 4);
		Assert.Equal(Scenes.FoodRows - 1, front.GetSiblingIndex());
		Assert.All(Enumerable.Range(1, Scenes.FoodRows - 1), i => Assert.Equal(rows.GetChild(i - 1).localPosition.x - GlobalValues.FOOD_DISTANCE, rows.GetChild(i).localPosition.x, 1));
		Assert.All(Enumerable.Range(0, Scenes.FoodsInRow), i => Assert.NotEqual("food8", front.GetChild(i).GetChild(0).GetComponent<Image>().sprite.name));

		x = front.localPosition.x;
		// Holding the speed button runs the rows at about 500 units a second, 240 to 260 in half a
		// second.
		FrameRunner.Hold(Find("speedBtn"));
		Wait(0.5f);
		Assert.InRange(front.localPosition.x - x, 240, 260);
		// Webs wrap the same way and land WEB_DISTANCE left of the new first web.
		Until(() => web.GetSiblingIndex() != 0, 2);
		Assert.Equal(webs.GetChild(0).localPosition.x - GlobalValues.WEB_DISTANCE, web.localPosition.x, 1);
		// Releasing the button brings the speed back to about 30.
		FrameRunner.Release(Find("speedBtn"));
		x = front.localPosition.x;
		Wait(1);
		Assert.InRange(front.localPosition.x - x, 29, 31);
	}

	[Theory]
	[InlineData(2, 100)]
	[InlineData(3, 200)]
	[InlineData(4, 400)]
	public void TappingTheRequestInOrderScoresByItsLengthWithCoinsAScorePopAndAHappyCat(int length, int score) {
		StartRound();
		// The request becomes foods 0 to length − 1; the score doubles with each extra food: 2
		// gives 100, 3 gives 200, 4 gives 400.
		GlobalValues.questionNowList = new List<int> { 0, 1, 2, 3 }.Take(length).ToList();
		foreach (int food in GlobalValues.questionNowList) {
			Feed(food);
		}
		Assert.Equal(score, GlobalValues.score);
		// The score shows six digits, such as 000200.
		Assert.Equal(score.ToString("000000"), Shown("score"));
		Assert.Equal("food0", Get<Image>("answerFood3").sprite.name);
		Assert.Equal(length, GlobalValues.rightFoodCount);
		// Coin score / 100 − 1 becomes visible: coin0 for 100, coin1 for 200, coin3 for 400, so
		// coin3 shows only at 400.
		Assert.Equal(1, Get<CanvasGroup>("coin" + (score / 100 - 1)).alpha);
		Assert.Equal(score == 400 ? 1 : 0, Get<CanvasGroup>("coin3").alpha);
		Assert.Equal("coinYRotation", Get<Animator>("coinSpin0").state);
		// The happy face and sound come one frame after the last tap, and the four-digit score pop
		// about 1.5 s later.
		FrameRunner.Step();
		Assert.Equal("faceHappy0", Get<Image>("catFace").sprite.name);
		Assert.Equal("audioCatHappy", GlobalValues.audioPlayerObj.GetComponents<AudioSource>()[GlobalValues.AUDIO_SND_INDEX].clip.name);
		Wait(1.5f);
		Assert.Equal("add", Get<Animator>("scoreAdd").state);
		Assert.Equal(score.ToString("0000"), Shown("scoreAddNumbers"));
	}

	[Fact]
	public void AFoodTappedOutOfOrderIsWrongAndMakesTheCatAngry() {
		StartRound();
		List<int> request = GlobalValues.questionNowList;
		// Feeding the second food first is wrong: nothing is scored, the answer slot shows it, and
		// the cat turns angry and stops. Feeding the first food afterwards scores nothing either.
		Feed(request[1]);
		Assert.Equal(0, GlobalValues.score);
		Assert.Equal("food" + request[1], Get<Image>("answerFood3").sprite.name);
		FrameRunner.Step();
		Assert.Equal("faceAngry0", Get<Image>("catFace").sprite.name);
		Assert.Equal(GlobalValues.CatMoveState_ENUM.stop, cat);
		Feed(request[0]);
		Assert.Equal(0, GlobalValues.score);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, true)]
	[InlineData(-1, false)]
	public void TheCatWalksFasterAtEachCountOfRightFoodsReachedOrSteppedOver(int past, bool faster) {
		StartRound();
		// The count is set so that answering the request ends past FOOD_ADD_CAT_SPEED_COUNT by
		// past: 0 lands on it and 1 steps over it, both adding CAT_ADD_SPEED, while -1 stops one
		// short and adds nothing.
		GlobalValues.rightFoodCount = GlobalValues.FOOD_ADD_CAT_SPEED_COUNT - GlobalValues.questionNowList.Count + past;
		foreach (int food in GlobalValues.questionNowList) {
			Feed(food);
		}
		FrameRunner.Step();
		Assert.Equal(faster ? GlobalValues.CAT_ADD_SPEED : 0, GlobalValues.catAddSpeed);
	}

	[Fact]
	public void TheTimeFoodAddsSeconds() {
		StartRound();
		TimeCount clock = Get<TimeCount>("time");
		int time = clock.time;
		// Food 8 is the time food: it adds TIME_FOOD_ADD seconds, shows them on the addTime pop,
		// and counts as no answer.
		Feed(8);
		Assert.Equal(time + GlobalValues.TIME_FOOD_ADD, clock.time);
		// The clock then reads one minute, with the rest shown as seconds.
		Assert.Equal("1" + (time + GlobalValues.TIME_FOOD_ADD - 60), Shown("minutes") + Shown("seconds"));
		Assert.Equal(("add", GlobalValues.TIME_FOOD_ADD.ToString()), (Get<Animator>("addTime").state, Shown("addTime")));
		Assert.Empty(GlobalValues.answerNowList);
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsTurnsRedWithTheAlarmAndItsEndGoesToTheResult() {
		// 75 s reads 1:15 in white, and no alarm object exists yet.
		GlobalValues.TIME_COUNT = 75;
		FrameRunner.Load("main");
		FrameRunner.Step();
		Assert.Equal("1:15", Shown("minutes") + ":" + Shown("seconds"));
		Assert.Equal(Color.white, Get<Image>("colon").color);
		Assert.Null(Find("alarm"));

		// The round starts one second above ALARM_SECOND; a second later the clock reaches the
		// alarm, its digits and colon turn red and the alarm plays.
		GlobalValues.TIME_COUNT = GlobalValues.ALARM_SECOND + 1;
		StartRound();
		Assert.Equal(Color.white, Get<Image>("secondsDigit1").color);
		Wait(1);
		Assert.Equal("0:0" + GlobalValues.ALARM_SECOND, Shown("minutes") + ":" + Shown("seconds"));
		Assert.Equal(Color.red, Get<Image>("secondsDigit1").color);
		Assert.Equal(Color.red, Get<Image>("colon").color);
		Assert.Equal("alarm", Get<Animator>("alarm").state);
		// ALARM_SECOND more seconds end the time: a timeUp object appears, every food button is
		// disabled, and about 4 s later the result scene is loaded.
		Wait(GlobalValues.ALARM_SECOND);
		Assert.True(GlobalValues.isTimeUp);
		Assert.NotNull(Find("timeUp"));
		Assert.All(foods, f => Assert.False(f.GetComponent<Button>().interactable));
		Wait(4.1f);
		Assert.Equal("result", FrameRunner.sceneName);
	}

	[Fact]
	public void ThirtyRightFoodsStartAFeverWhoseComboIsPaidAtItsEnd() {
		StartRound();
		List<int> request = GlobalValues.questionNowList;
		// The fever counter is set one request short of FEVER_TIME_COUNT, so answering this
		// request starts the fever.
		GlobalValues.feverFoodCount = GlobalValues.FEVER_TIME_COUNT - request.Count;
		foreach (int food in request) {
			Feed(food);
		}
		int score = GlobalValues.score;
		AudioSource music = GlobalValues.audioPlayerObj.GetComponent<AudioSource>();
		Assert.True(GlobalValues.isCatFever);
		Assert.Equal(1, Get<CanvasGroup>("feverCombo").alpha);
		// The fever starts its background and particles and raises the music pitch to
		// BGM_FEVER_PITCH.
		Assert.Equal(("start", true, GlobalValues.BGM_FEVER_PITCH), (Get<Animator>("feverBg").state, Get<ParticleSystem>("feverParticle").isPlaying, music.pitch));
		// The fever cat arrives on the next slow walk; one more frame sets its request and turns
		// every food button to food 3.
		Until(() => GlobalValues.isReadyFever && cat == GlobalValues.CatMoveState_ENUM.qBuffer, 3);
		FrameRunner.Step();
		Assert.Equal(GlobalValues.FEVER_CAT_INDEX, GlobalValues.nowCatIndex);
		Assert.Equal(3, GlobalValues.feverQuestionNow);
		Assert.Equal("food3", Get<Image>("feverFood").sprite.name);
		Assert.All(foods, f => Assert.Equal(3, f.foodSprIndex));
		foreach (FoodImgData food in foods.Take(3).ToArray()) {
			FrameRunner.Tap(food.gameObject);
		}
		Assert.Equal(3, GlobalValues.feverCombo);
		Assert.Equal("003", Shown("feverComboCount"));
		// Each fever tap grows the answer by 1.02, cut to whole units between taps: 128 → 130 →
		// 132 → 134.64.
		Assert.Equal((int)((int)(128 * 1.02f) * 1.02f) * 1.02f, ((RectTransform)Find("feverAnswer").transform).sizeDelta.x, 1);
		// At the fever's end the combo pays 3 × FOOD_SCORE_FEVER, the foods vary again, and the
		// background, particles and pitch return.
		Until(() => !GlobalValues.isCatFever, 13);
		Assert.Equal(score + 3 * GlobalValues.FOOD_SCORE_FEVER, GlobalValues.score);
		Assert.Contains(foods, f => f.foodSprIndex != 3);
		Assert.Equal(("return", false, 1f), (Get<Animator>("feverBg").state, Get<ParticleSystem>("feverParticle").isPlaying, music.pitch));
	}

	[Fact]
	public void TheRequestComesFromTheTierThatTheRightFoodsReachAndAFeverCatFromItsTierToo() {
		StartRound();
		QuestionCtrl question = Get<QuestionCtrl>("question");
		// Tier t asks only the questions from NEWFOOD_LAYER_INDEX_BASE[t] up to, but not
		// including, NEWFOOD_LAYER_INDEX[t].
		int[] tierStart = GlobalValues.NEWFOOD_LAYER_INDEX_BASE, tierEnd = GlobalValues.NEWFOOD_LAYER_INDEX;
		for (int tier = 0; tier < tierStart.Length; tier++) {
			GlobalValues.rightFoodCount = GlobalValues.NEWFOOD_LAYER_NUM[tier];
			var asked = new HashSet<int>();
			// With 200 draws, every question of the tier is all but certain to appear, and the set
			// must match the range exactly.
			for (int i = 0; i < 200; i++) {
				question.NewNowQuestion();
				asked.Add(GlobalValues.questionList.IndexOf(GlobalValues.questionNowList));
			}
			Assert.Equal(Enumerable.Range(tierStart[tier], tierEnd[tier] - tierStart[tier]), asked.OrderBy(i => i));
		}
		// A fever cat at the third tier takes cat FEVER_CAT_INDEX + 2 and fever food 5. They are
		// shown on its body, face, bar and fever food, and put on every food button.
		GlobalValues.isCatFever = true;
		GlobalValues.rightFoodCount = GlobalValues.NEWFOOD_LAYER_NUM[2];
		question.NewNowQuestion();
		Assert.Equal((GlobalValues.FEVER_CAT_INDEX + 2, 5), (GlobalValues.nowCatIndex, GlobalValues.feverQuestionNow));
		Assert.Equal(("catBody8", "faceNormal3", "bar3", "food5"), (Get<Image>("catBody").sprite.name, Get<Image>("catFace").sprite.name, Get<Image>("catBar").sprite.name, Get<Image>("feverFood").sprite.name));
		Assert.All(foods, f => Assert.Equal(5, f.foodSprIndex));
	}
}
