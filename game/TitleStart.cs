/*
 * Fades fadePanel from 1 to 0 over speed seconds, with the tween keyed to this object. On
 * completion it makes startBtn interactable if one is assigned and starts the looping
 * "audioBGMMain" track on the player in GlobalValues.audioPlayerObj.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TitleStart : MonoBehaviour {
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1f;
	public GameObject startBtn;
	public GameObject fadePanel;
	public TitleStart(){}
	
	public virtual void Start(){
		LeanTween.value(gameObject, setFadePanelAlpha, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(OnCompleteFunc);
	}
	
	public virtual void setFadePanelAlpha(float val) {
		fadePanel.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void OnCompleteFunc(){
		if(startBtn!=null){
			startBtn.GetComponent<Button>().interactable=true;
		}
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX,"audioBGMMain",true);
		LeanTween.cancel (gameObject);
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
