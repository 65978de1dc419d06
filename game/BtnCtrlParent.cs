/*
 * This is a button base class that hooks onBtn to the Button's click event. If
 * setAddLongPressFunc(true) ran before addListener, it also sets up long-press handling. Both
 * onBtn and longPressFunc are empty hooks here.
 */
using UnityEngine;
using UnityEngine.Events;

public class BtnCtrlParent : BtnLongPressMonoParent {
	//Vars
	protected bool is_add_long_press_func = false;
	
	public override void onBtn(){
	
	}

	public override void addListener(UnityScript.Lang.Array arr){
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onBtn);
		
		if (is_add_long_press_func) {
			LongPressValues btn_values = new LongPressValues ();
			btn_values.btn_obj = gameObject;
			// init receives a value object holding this button, longPressFunc as the long-press
			// action and onBtn as the plain action.
			init (btn_values, longPressFunc, onBtn);
		}
	}

	public override void setAddLongPressFunc(bool is_add){
		is_add_long_press_func = is_add;
	}

	//公開 , 其他物件可以觸發
	public override void sendSetLongPress(){
		setLongPress (true);
	}
	
	public override void longPressFunc(){
		
	}
	
}
