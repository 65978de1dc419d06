/*
 * Menu button: unmutes all audio, stops the music channel and loads the start scene, leaving the
 * current round.
 */
using System;

[Serializable]
public class ButtonToMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject timeObj;
	
	public virtual void  onBtn ()
	{
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(false);
		
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().stopAudio(GlobalValues.AUDIO_BGM_INDEX);
		UnityEngine.Application.LoadLevel("start");
	}
}
