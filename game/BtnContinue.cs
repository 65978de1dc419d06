/*
 * Resume button: undoes the pause by unmuting audio, restarting the countdown and clearing the
 * global stop flag.
 */
using System;

[Serializable]
public class BtnContinue : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject timeObj;
	
	public virtual void  onBtn ()
	{
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(false);
		this.timeObj.GetComponent<TimeCount>().startTime();
		GlobalValues.isStop = false;
	}
}
