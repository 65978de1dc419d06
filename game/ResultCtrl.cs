/*
 * When the result screen starts, the high score is saved and the visit counter rises. When the
 * counter reaches AD_COUNT, it resets to 0 and the ad object is instantiated.
 */
using UnityEngine;

public class ResultCtrl : MonoBehaviour {

	public GameObject success;
	public GameObject fail;

	public GameObject adObj;
	// Use this for initialization
	public virtual void Start () {

		GlobalFuncs.SaveHighScore ();
		GlobalValues.intoResultCount ++;
		if (GlobalValues.intoResultCount >= GlobalValues.AD_COUNT) {
			print("ad");
			GlobalValues.intoResultCount = 0;
			Instantiate(adObj);
		}
	}
}
