using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;

/// <summary>
/// The object whose EventTrigger reports the presses of a long-press button.
/// </summary>
public class LongPressValues {
	public GameObject btn_obj;
}

/// <summary>
/// Base of the buttons: Start wires them through addListener. After init, a press on btn_obj held for
/// GlobalValues.LONG_PRESSED_SECOND calls the long-press function once, and a shorter one the click.
/// </summary>
public class BtnLongPressMonoParent : MyMonoBehaviour {
	private UnityAction long_press;
	private UnityAction click;
	private bool is_long_press = false;

	public override void Start(){
		addListener(new UnityScript.Lang.Array());
	}

	public virtual void onBtn(){
	}

	public virtual void addListener(UnityScript.Lang.Array arr){
	}

	public virtual void setAddLongPressFunc(bool is_add){
	}

	public virtual void sendSetLongPress(){
	}

	public virtual void longPressFunc(){
	}

	public virtual void init(LongPressValues btn_values, UnityAction longPress, UnityAction click){
		long_press = longPress;
		this.click = click;
		// The click now comes with the release of a short press, so a long press is no click.
		btn_values.btn_obj.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(click);
		EventTrigger trigger = btn_values.btn_obj.GetComponent<EventTrigger>();
		EventTrigger.Entry down = new EventTrigger.Entry();
		down.eventID = EventTriggerType.PointerDown;
		down.callback.AddListener(pointerDown);
		trigger.triggers.Add(down);
		EventTrigger.Entry up = new EventTrigger.Entry();
		up.eventID = EventTriggerType.PointerUp;
		up.callback.AddListener(pointerUp);
		trigger.triggers.Add(up);
	}

	// true calls the long-press function.
	public virtual void setLongPress(bool is_long){
		is_long_press = is_long;
		if(is_long && long_press!=null){
			long_press();
		}
	}

	public virtual IEnumerator longPressCount(){
		yield return new WaitForSeconds(GlobalValues.LONG_PRESSED_SECOND);
		setLongPress(true);
	}

	private void pointerDown(BaseEventData data){
		setLongPress(false);
		StartCoroutine("longPressCount");
	}

	private void pointerUp(BaseEventData data){
		StopCoroutine("longPressCount");
		if(!is_long_press){
			click();
		}
	}
}
