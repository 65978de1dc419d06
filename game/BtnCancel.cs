/*
 * Every frame, this keeps the Button on this object interactable only while the panel's
 * CanvasGroup alpha is exactly 1, and disables it otherwise.
 */
using UnityEngine;

public class BtnCancel : MyMonoBehaviour {

	public GameObject panel;

	public override void Update () {
		if (panel.GetComponent<CanvasGroup> ().alpha != 1) {
			CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable = false;
		} else {
			CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
	}
}
