/*
 * Shows how many seconds a time food adds, set once at start.
 */
using System;

[Serializable]
public class SetAddTimeNumber : UnityEngine.MonoBehaviour
{
	public virtual void  Start ()
	{
		this.gameObject.GetComponent<NumbersCtrl>().setNumber(GlobalValues.TIME_FOOD_ADD);
	}
}
