/*
 * Shows the current score through this object's NumbersCtrl at Start.
 */
using UnityEngine;

public class SetScore : MonoBehaviour {

	
	public virtual void Start () {
		gameObject.GetComponent<NumbersCtrl> ().setNumber (GlobalValues.score);
	}
}
