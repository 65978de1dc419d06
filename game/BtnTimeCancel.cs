/*
 * Counts whole seconds from Start with a one-second coroutine that restarts itself, and enables
 * the button once two seconds have passed.
 */
using UnityEngine;
using System.Collections;

public class BtnTimeCancel : MyMonoBehaviour {

	public int time;
	// Use this for initialization
	public override void Start () {
		
		time = 0;
		StartCoroutine ("CountDown", 1);
	}
	
	
	
	public virtual IEnumerator CountDown(int second){
		yield return new WaitForSeconds (second);
		time ++;
		
		// The count keeps ticking after the button is enabled.
		StartCoroutine ("CountDown", 1);
		
		if (time >= 2) {
			CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
	}
}
