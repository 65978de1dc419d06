using UnityEngine;

public class ResultStart : MonoBehaviour {

	public int animeType = 4;
	public float speed = 1f;
	public GameObject fadePanel;

	// Use this for initialization
	public virtual void Start () {
	
		// Fades the panel alpha from 1 to 0; animeType is cast directly to a LeanTweenType ease.
		LeanTween.value(gameObject, f1, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(c1);
	}


	public virtual void f1(float val){

		fadePanel.GetComponent<CanvasGroup> ().alpha = val;

	}
	/// <summary>
	/// Main music starts only after the fade ends.
	/// </summary>
	public virtual void c1(){
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, "audioBGMMain", true);
		LeanTween.cancel (gameObject);
		
	}
}
