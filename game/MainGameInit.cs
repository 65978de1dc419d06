/*
 * Puts the shared GlobalValues state back to a fresh round when this component wakes, and fills
 * the question table that food taps are checked against. Start then plays the game music in a loop
 * at normal pitch. The flags, counters and cat state cleared here are the ones BtnFood, TimeCount
 * and ReadyGo read and change during play.
 */
using System;

[Serializable]
public class MainGameInit : MyMonoBehaviour
{
	public override void  Awake ()
	{
		// CreateQuestion appends to questionList and never clears it, so each scene load adds the
		// same 28 entries again.
		this.CreateQuestion();
		// If isCatHappy were left true from an earlier round, BtnFood would not make the cat angry
		// on a wrong tap.
		GlobalValues.isCatAngry = false;
		GlobalValues.isCatHappy = false;
		GlobalValues.isReadyFever = false;
		GlobalValues.isNextQuest = false;
		
		GlobalValues.score = 0;
		// BtnFood raises these counters when a question is completed. Starting them at zero makes
		// the cat speed steps at each FOOD_ADD_CAT_SPEED_COUNT, and fever at FEVER_TIME_COUNT,
		// count from this round only.
		GlobalValues.continueRightFoodCount = 0;
		GlobalValues.rightFoodCount = 0;
		GlobalValues.feverFoodCount = 0;
		GlobalValues.allFoodCount = 0;
		GlobalValues.feverCombo = 0;
		// BtnFood enables its buttons only in qBuffer, so stop keeps every food untappable until
		// ReadyGo.go switches to qFast1.
		GlobalValues.catMoveState = GlobalValues.CatMoveState_ENUM.stop ;
		GlobalValues.catAddSpeed = 0;
		// BtnFood also disables the foods while isTimeUp is true, and TimeCount sets it when time
		// reaches zero.
		GlobalValues.isTimeUp = false;
		
		// Fever is switched off here as well as by the flags, so a round that ended during fever
		// does not start the next one in fever mode.
		GlobalFuncs.SetFever(false, this.CachedGameObject());
		GlobalValues.isShowNewRecord = false;
		// With feverBigTime at zero, the enlarged fever answer can show again for the first
		// FEVER_FOOD_BIGGEST_COUNT correct fever taps.
		GlobalValues.feverBigTime = 0;
	}
	
	public override void  Start ()
	{
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, "audioBGMGame", true);
		// TimeCount resets the music pitch to 1 only when time runs out during fever, so it is set
		// here as well.
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX, 1);
	}
	
	/// <summary>
	/// Each list is one question: food sprite indexes in the order the cat asks for them, two or
	/// three long, with indexes 0 to 7.
	/// </summary>
	private void  CreateQuestion ()
	{
		// BtnFood checks the n-th tap against element n of a list, so the order inside each list
		// is the tap order. For example, with 0, 1, 2, tapping 0, then 1, then 2 completes the
		// question and scores FOOD_SCORE_3.
		System.Collections.Generic.List<int> a = null;
		a = new System.Collections.Generic.List<int>();
		a.Add(0);
		a.Add(1);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(0);
		a.Add(1);
		a.Add(2);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(1);
		a.Add(2);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(0);
		a.Add(1);
		a.Add(3);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(1);
		a.Add(2);
		a.Add(3);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(2);
		a.Add(3);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(0);
		a.Add(1);
		a.Add(4);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(1);
		a.Add(2);
		a.Add(4);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(2);
		a.Add(3);
		a.Add(4);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(4);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(1);
		a.Add(5);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(1);
		a.Add(2);
		a.Add(5);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(2);
		a.Add(3);
		a.Add(5);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(4);
		a.Add(5);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(4);
		a.Add(5);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(2);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(2);
		a.Add(3);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(4);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(4);
		a.Add(5);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(5);
		a.Add(6);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(4);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(5);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(3);
		a.Add(4);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(4);
		a.Add(5);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(5);
		a.Add(6);
		a.Add(7);
		GlobalValues.questionList.Add(a);
		
		a = new System.Collections.Generic.List<int>();
		a.Add(6);
		a.Add(7);
		GlobalValues.questionList.Add(a);
	}
}
