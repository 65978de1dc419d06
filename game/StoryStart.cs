/*
 * As the story scene opens, fades fadePanel from 1 to 0 over speed seconds. It then cancels the
 * panel's tweens and starts the looping "audioBGMMain" track on the player in
 * GlobalValues.audioPlayerObj, which must already be set.
 */
using UnityEngine;

[System.Serializable]
public class StoryStart : MonoBehaviour {
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1f;
	public GameObject fadePanel;
	public StoryStart(){}
	
	public virtual void Start(){
		LeanTween.value(fadePanel, setFadePanelAlpha, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(OnCompleteFunc);
	}
	
	public virtual void setFadePanelAlpha(float val) {
		fadePanel.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void OnCompleteFunc(){
		LeanTween.cancel (fadePanel);
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX,"audioBGMMain",true);
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
