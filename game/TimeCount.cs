/*
 * Keeps the round's remaining seconds, draws them as minutes and seconds, and ends the round when
 * they run out. A self-restarting CountDown coroutine removes one second per tick. stopTime,
 * startTime and deltaTime stop or restart that chain by name. Start only loads TIME_COUNT and
 * draws it; counting begins when startTime is called. At zero it sets the global time-up flag,
 * settles any fever combo into the score, fades in the time-up banner and then a fade panel, and
 * loads the result scene.
 */
using System;

[Serializable]
public class TimeCount : MyMonoBehaviour
{
	/// <summary>
	/// Remaining seconds; clamped so it does not go below zero.
	/// </summary>
	public int time;
	public UnityEngine.GameObject minutesObj;
	public UnityEngine.GameObject secondsObj;
	public UnityEngine.GameObject timeUp;
	private int animeType = (int)LeanTweenType.easeInOutQuad;
	public float speed = 1.0f;
	public UnityEngine.GameObject fadeOutPanel;
	public UnityEngine.GameObject alarmObj;
	private UnityEngine.Animator alarmAnime;
	public UnityEngine.GameObject colonObj;
	public UnityEngine.GameObject addTimeObj;
	private UnityEngine.Animator addTimeAnime;
	public UnityEngine.GameObject scoreObj;
	
	public override void  Awake ()
	{
		this.alarmAnime = this.alarmObj.GetComponent<UnityEngine.Animator>();
		
		this.addTimeAnime = this.addTimeObj.GetComponent<UnityEngine.Animator>();
	}
	
	public override void  Start ()
	{
		this.time = GlobalValues.TIME_COUNT;
		this.transTime(this.time);
	}
	
	public virtual void  deltaTime (int seconds)
	{
		// Stops the pending tick so the one-second wait starts over and no second chain runs
		// beside it.
		StopCoroutine("CountDown");
		this.time += seconds;
		this.addTimeAnime.SetTrigger("add");
		// A change that would go below zero clamps to zero and flags time up; the restarted
		// countdown then ends the round on its next tick.
		if (this.time < 0)
		{
			GlobalValues.isTimeUp = true;
			this.time = 0;
		}
		this.transTime(this.time);
		StartCoroutine("CountDown", 1);
	}
	
	public virtual void  SetTime (int setTime)
	{
		this.time = setTime;
		this.transTime(this.time);
		StartCoroutine("CountDown", 1);
	}
	
	public virtual void  transTime (int time)
	{
		var minutesNumbers = this.minutesObj.GetComponent<NumbersCtrl>();
		var secondsNumbers = this.secondsObj.GetComponent<NumbersCtrl>();
		
		// For example, 75 seconds shows 1 and 15; the red alarm shows only in the last minute, at
		// or below ALARM_SECOND seconds.
		var mins = time / 60;
		var secs = time % 60;
		if (mins == 0 && secs <= GlobalValues.ALARM_SECOND)
		{
			minutesNumbers.setNumber(mins, UnityEngine.Color.red);
			secondsNumbers.setNumber(secs, UnityEngine.Color.red);
			this.colonObj.GetComponent<UnityEngine.UI.Image>().color = UnityEngine.Color.red;
			this.alarmObj.SetActive(true);
			
			this.alarmAnime.SetTrigger("alarm");
		}
		else
		{
			minutesNumbers.setNumber(mins, UnityEngine.Color.white);
			secondsNumbers.setNumber(secs, UnityEngine.Color.white);
			this.colonObj.GetComponent<UnityEngine.UI.Image>().color = UnityEngine.Color.white;
			this.alarmObj.SetActive(false);
			this.alarmAnime.Play("normal");
		}
	}
	
	public virtual void  stopTime ()
	{
		StopCoroutine("CountDown");
	}
	
	public virtual void  startTime ()
	{
		StartCoroutine("CountDown", 1);
	}
	
	public virtual void  setTimeUpAlpha (float val)
	{
		this.timeUp.GetComponent<UnityEngine.CanvasGroup>().alpha = val;
	}
	
	public virtual void  OnCompleteFunc ()
	{
		LeanTween.cancel(this.timeUp);
		// Runs after the three-second time-up fade; fades the panel in over speed seconds, then
		// loads the result scene.
		LeanTween.value(this.fadeOutPanel, this.setFadeOutPanelAlpha, 0, 1.0f, this.speed).setEase((LeanTweenType)this.animeType).setOnComplete(this.loadResult);
	}
	
	public virtual void  setFadeOutPanelAlpha (float val)
	{
		this.fadeOutPanel.GetComponent<UnityEngine.CanvasGroup>().alpha = val;
	}
	
	public virtual void  loadResult ()
	{
		LeanTween.cancel(this.fadeOutPanel);
		UnityEngine.Application.LoadLevel("result");
	}
	
	public virtual System.Collections.IEnumerator CountDown (int second)
	{
		yield return new UnityEngine.WaitForSeconds(second);
		
		this.time = this.time - 1;
		if (this.time < 0)
		{
			this.time = 0;
		}
		if (this.time >= 0)
		{
			this.transTime(this.time);
		}
		// The chain reschedules itself only while time remains, so the time-up steps below run
		// once.
		if (this.time > 0)
		{
			StartCoroutine("CountDown", 1);
		}
		else
		{
			GlobalValues.isTimeUp = true;
			if (GlobalValues.isCatFever)
			{
				// A running fever is scored at FOOD_SCORE_FEVER per combo hit, then the music
				// pitch returns to normal and the cat stops.
				if (GlobalValues.feverCombo != 0)
				{
					this.scoreObj.GetComponent<ScoreCtrl>().addScore(GlobalValues.FOOD_SCORE_FEVER * GlobalValues.feverCombo);
				}
				
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX, 1f);
				GlobalValues.catMoveState = GlobalValues.CatMoveState_ENUM.stop;
			}
			
			this.timeUp.SetActive(true);
			LeanTween.value(this.timeUp, this.setTimeUpAlpha, 0, 1.0f, 3.0f).setEase((LeanTweenType)this.animeType).setOnComplete(this.OnCompleteFunc);
		}
	}
}
