/*
 * Button handler that loads the scene named start through Application.LoadLevel.
 */
using UnityEngine;

public class ReStart : MonoBehaviour {

	public virtual void onBtn (){
		
		Application.LoadLevel ("start");
		
	}
}
