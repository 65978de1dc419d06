/*
 * Plays the opening title. Every value callback writes the alpha of animes[0]'s CanvasGroup, so
 * only that first element is animated. crossFade runs two opposing tweens on that same element,
 * and each of them ends in startFadeOut.
 */
using UnityEngine;

[System.Serializable]
public class OpAnimeCtrl : MonoBehaviour {
	public GameObject[] animes;
	public int animeType=(int)LeanTweenType.easeInOutQuad;
	public float speed=1.5f;
	public OpAnimeCtrl(){}
	
	// anime
	public virtual void Start(){
		// Fades the title in from 0 to 1 over speed seconds, then startFadeOut fades it out again and
		// loads the story scene.
		LeanTween.value(gameObject, fadeInTitle, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(startFadeOut);
	}
	
	public virtual void fadeInTitle(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void crossFade(){
		LeanTween.value(gameObject, crossFadeOut, 1f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(startFadeOut);
		LeanTween.value(gameObject, crossFadeIn, 0f, 1f, speed).setEase((LeanTweenType)animeType).setOnComplete(startFadeOut);
	}
	
	public virtual void crossFadeOut(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void crossFadeIn(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}
	
	public virtual void startFadeOut(){
		// The fade-out always lasts one second, whatever speed is set to, and then the "story"
		// scene is loaded.
		LeanTween.value(gameObject, fadeOutTitle, 1f, 0f, 1f).setEase((LeanTweenType)animeType).setOnComplete(loadStory);
	}

	// title fade out
	public virtual void fadeOutTitle(float val) {
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void loadStory(){
		LeanTween.cancel (gameObject);
		Application.LoadLevel("story");
	}	
	
	//---sub-method---
	public virtual void Main(){
	}
}
