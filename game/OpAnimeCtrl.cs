using UnityEngine;

[System.Serializable]
public class OpAnimeCtrl : MonoBehaviour {
	public GameObject[] animes;
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1.5f;
	public OpAnimeCtrl(){}
	
	// anime
	public virtual void Start(){
		// Fades the title in from 0 to 1 over speed seconds, then c2 fades it out again and loads
		// the story scene.
		LeanTween.value(gameObject, f1, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(c2);
	}
	
	public virtual void f1(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void c1(){
		LeanTween.value(gameObject, f2, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(c2);
		LeanTween.value(gameObject, f2_1, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(c2);
	}
	
	public virtual void f2(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void f2_1(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}
	
	public virtual void c2(){
		// The fade-out always lasts 1 second, whatever speed is set to.
		LeanTween.value(gameObject, ft, 1f, 0f, 1f).setEase((LeanTweenType)animeType).setOnComplete(ct);
	}

	// title fade out
	public virtual void ft(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	/// <summary>
	/// Cancels every tween still running on this object before leaving the scene, so none of them
	/// calls back after the load.
	/// </summary>
	public virtual void ct(){
		LeanTween.cancel (gameObject);
		Application.LoadLevel("story");
	}	
	
	//---sub-method---
	public virtual void Main(){
	}
}
