/*
 * setOutLine enables or disables every Outline effect on this object at once.
 */
using UnityEngine;

public class QOutLineCtrl : MyMonoBehaviour {


	public virtual void setOutLine(bool isTurnOn){
		UnityEngine.UI.Outline[] outlines = CachedGameObject().GetComponents<UnityEngine.UI.Outline> ();
		for(int i=0; i<outlines.Length; i++){
			outlines[i].enabled = isTurnOn;
		}
	}

}
