/*
 * Creates one shared audio player from the prefab on the first Awake and stores it in GlobalValues
 * so later scenes reuse it.
 */
using UnityEngine;

public class EverySceneNeed : MonoBehaviour {



	public GameObject audioPlayerObj;

	public virtual void Awake (){
		if (audioPlayerObj == null) {
			Debug.LogError ("need audioPlayerObj");
		}else if (GlobalValues.audioPlayerObj == null) {

			GlobalValues.audioPlayerObj = Instantiate(audioPlayerObj) as GameObject;

		}
	}
}
