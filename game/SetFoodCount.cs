using UnityEngine;

public class SetFoodCount : MonoBehaviour {
	
	public virtual void Start () {
		// Shows allFoodCount when the object starts.
		gameObject.GetComponent<NumbersCtrl> ().setNumber (GlobalValues.allFoodCount);
	}
}
