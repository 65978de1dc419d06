/*
 * Plays the opening ready banner, then starts play. The words slide to x = 0, and a second tween
 * to that same spot waits another speed seconds. Then go starts the cat and the countdown, and the
 * banner destroys itself. A tap skips straight to go.
 */
using System;

[Serializable]
public class ReadyGo : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject timeObj;
	public UnityEngine.GameObject foods1;
	public UnityEngine.GameObject foods2;
	public UnityEngine.GameObject words;
	public int animeType = (int)LeanTweenType.easeInOutQuad;
	public float speed = 0.4f;
	
	public virtual void  Start ()
	{
		var targetPos = this.words.transform.localPosition;
		targetPos.x = 0;
		LeanTween.move(this.words.GetComponent<UnityEngine.RectTransform>(),targetPos,this.speed).setEase((LeanTweenType)this.animeType).setOnComplete(this.OnCompleteFunc);
	}
	
	public virtual void  OnCompleteFunc ()
	{
		var targetPos = this.words.transform.localPosition;
		targetPos.x = 0;
		LeanTween.move(this.words.GetComponent<UnityEngine.RectTransform>(),targetPos,this.speed).setEase((LeanTweenType)this.animeType).setOnComplete(this.OnCompleteFunc2);
	}
	
	public virtual void  OnCompleteFunc2 ()
	{
		this.go();
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void  onBtn ()
	{
		this.go();
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void  go ()
	{
		// Leaving the paused opening: the cat begins moving, the countdown starts and the global
		// pause flag clears.
		GlobalValues.catMoveState = GlobalValues.CatMoveState_ENUM.qFast1;
		this.timeObj.GetComponent<TimeCount>().startTime();
		GlobalValues.isStop = false;
	}
}
