using UnityEngine;

public class SetFoodCount : MonoBehaviour {
	
	public virtual void Start () {
		// Shows allFoodFount when the object starts.
		gameObject.GetComponent<NumbersCtrl> ().setNumber (GlobalValues.allFoodFount);
	}
}
