/*
 * Shows the new-record object only when the global flag is set. The flag is then cleared, so the
 * next visit hides the object.
 */
using UnityEngine;

public class SetShowNewRecord : MyMonoBehaviour {

	public GameObject newRecordsObj;


	public override void Awake () {

	}

	public override void Start () {

		if (GlobalValues.isShowNewRecord) {
			GlobalValues.isShowNewRecord = false;
			newRecordsObj.SetActive(true);
		} else {
			newRecordsObj.SetActive(false);
		}

	}

}
