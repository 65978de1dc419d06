/*
 * Button handlers keep GlobalValues.isOnBtnFoodSpeed true while the button is pressed and set it
 * false when it is released.
 */
using UnityEngine;

[System.Serializable]
public class BtnAddSpeed : MonoBehaviour {
	public BtnAddSpeed(){}
	
	public virtual void Start () {
	}
	
	public virtual void onBtn(){
		GlobalValues.isOnBtnFoodSpeed=true;
	}
	
	public virtual void upBtn(){
		GlobalValues.isOnBtnFoodSpeed=false;
	}
	
	//---sub-method---
	public virtual void Main(){
	}
}
