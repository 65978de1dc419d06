using UnityEngine;

[System.Serializable]
public class StoryStart : MonoBehaviour {
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1f;
	public GameObject fadePanel;
	public StoryStart(){}
	
	public virtual void Start(){
		// Lifts the cover panel from opaque to clear; the main music only starts once it is fully
		// gone.
		LeanTween.value(fadePanel, f1, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(c1);
	}
	
	public virtual void f1(float val) {
		fadePanel.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void c1(){
		LeanTween.cancel (fadePanel);
		// The last argument true is passed for the main music track.
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX,"audioBGMMain",true);
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
