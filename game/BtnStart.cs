/*
 * On press, fades panel's CanvasGroup from 0 to 1 over speed seconds with the chosen ease, then
 * cancels the panel's tweens and loads the "main" scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnStart : MonoBehaviour {
	public GameObject panel;
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1f;
	public BtnStart(){}
	
	// --anime---
	public virtual void onBtn(){
		LeanTween.value(panel, setPanelAlpha, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(loadMain); 
	}
	
	public virtual void setPanelAlpha(float val) {
		panel.GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void loadMain(){
		LeanTween.cancel (panel);
		Application.LoadLevel("main");
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
