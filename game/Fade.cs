/*
 * On Start, fades this object's CanvasGroup from 0 to 1 over speed seconds. If fadeout is set, the
 * completion callback fades it back to 0 over the same time. stopFade cancels any tween running on
 * the object.
 */
using UnityEngine;

[System.Serializable]
public class Fade : MonoBehaviour {
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=2.0f;
	public bool fadeout;	
	public Fade(){}
	
	// anime
	public virtual void Start(){
		fade ();
	}

	public virtual void setAlpha(float val) {
		gameObject.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void OnCompleteFunc(){
		LeanTween.cancel (gameObject);

		if(fadeout){
			LeanTween.value(gameObject, setAlpha, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(OutOnCompleteFunc);
		}
	}

	public virtual void stopFade ()
	{
		LeanTween.cancel (gameObject);
	}

	public virtual void OutOnCompleteFunc(){
		LeanTween.cancel (gameObject);
	}
	
	public virtual void fade(){
		LeanTween.value(gameObject, setAlpha, 0f, 1f, speed/*how long*/).setEase((LeanTweenType)animeType).setOnComplete(OnCompleteFunc); 
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
