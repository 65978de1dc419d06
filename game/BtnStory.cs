/*
 * On press, shows stopBtn and fades panel's CanvasGroup from 0 to 1 over speed seconds, then
 * cancels the panel's tweens and loads the "start" scene. Start resets count and makes this
 * object's Button interactable again.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnStory : MonoBehaviour {
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1.0f;
	public GameObject panel;	
	public GameObject words;	
	
	private int count=0;	
	public GameObject stopBtn;	
	public BtnStory(){}
	
	// --anime---
	public virtual void Start(){
		count=0;
		gameObject.GetComponent<Button>().interactable=true;		
	}

	public virtual void onBtn(){
		LeanTween.value(panel, setPanelAlpha, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(loadStart); 
		stopBtn.SetActive (true);
	}

	public virtual void setPanelAlpha(float val) {
		panel.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void loadStart(){
		LeanTween.cancel (panel);
		Application.LoadLevel("start");	
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
