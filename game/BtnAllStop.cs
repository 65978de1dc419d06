/*
 * Pause button: mutes all audio, halts the countdown coroutine and sets the global stop flag.
 */
using System;

[Serializable]
public class BtnAllStop : MyMonoBehaviour
{
	public UnityEngine.GameObject timeObj;
	
	public virtual void  onBtn ()
	{
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(true);
		this.timeObj.GetComponent<TimeCount>().stopTime();
		GlobalValues.isStop = true;
	}
}
