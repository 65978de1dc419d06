/*
 * Shows the saved high score through this object's NumbersCtrl at Start.
 */
using UnityEngine;

public class SetHighScore : MonoBehaviour {

	public virtual void Start () {
	
		gameObject.GetComponent<NumbersCtrl> ().setNumber (GlobalValues.highScore);
	}
}
