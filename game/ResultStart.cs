/*
 * Fades fadePanel's alpha from 1 to 0 over speed seconds with a LeanTween value tween, then starts
 * the looping main BGM.
 */
using UnityEngine;

public class ResultStart : MonoBehaviour {

	/// <summary>
	/// The ease is stored as an int and cast back to LeanTweenType when the tween is built.
	/// </summary>
	public int animeType = (int)LeanTweenType.easeInOutQuad;
	public float speed = 1f;
	public GameObject fadePanel;

	// Use this for initialization
	public virtual void Start () {
	
		LeanTween.value(gameObject, setFadePanelAlpha, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(OnCompleteFunc);
	}


	public virtual void setFadePanelAlpha(float val){

		fadePanel.GetComponent<CanvasGroup> ().alpha = val;

	}
	public virtual void OnCompleteFunc(){
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, "audioBGMMain", true);
		// Cancels any tweens still attached to this object once the fade has finished.
		LeanTween.cancel (gameObject);
		
	}
}
