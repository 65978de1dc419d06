/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
