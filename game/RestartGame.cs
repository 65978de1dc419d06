/*
 * Button handler that loads the scene named main through Application.LoadLevel.
 */
using UnityEngine;


public class RestartGame : MyMonoBehaviour {
	public override void Start () {

	}

	
	public virtual void onBtn () {
		
		Application.LoadLevel ("main");
	}
}
