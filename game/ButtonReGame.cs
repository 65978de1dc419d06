/*
 * Restart button: unmutes all audio, starts the game music looping on the music channel, then
 * reloads the main scene.
 */
using System;

[Serializable]
public class ButtonReGame : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject timeObj;
	
	public virtual void  onBtn ()
	{
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(false);
		
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, "audioBGMGame", true);
		UnityEngine.Application.LoadLevel("main");
	}
}
