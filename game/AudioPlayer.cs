/*
 * Plays audio clips by name through AudioSource slots chosen by index. Awake builds a name-to-clip
 * lookup from the inspector clips, which playAudio depends on, and Start keeps the first instance
 * and marks its object to survive scene loads.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class AudioPlayer : MyMonoBehaviour
{
	public Dictionary<string, AudioClip> audioClipDic;
	static AudioPlayer instance;
	public AudioSource[] audioCtrl;
	public AudioClip[] tempPool;

	public AudioPlayer()
	{
		audioClipDic = new Dictionary<string, AudioClip>();
	}

	public override void Awake()
	{
		for(int i=0;i<tempPool.Length;i++)
		{
			// Dictionary.Add throws on a repeated key, so every clip in tempPool needs a distinct
			// name.
			audioClipDic.Add(tempPool[i].name,tempPool[i]);
		}
	}

	public override void Start () 
	{
		if(instance == null)
		{
			instance=this;
		}else{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	public virtual void playAudio(int audioIndex, string audioStr, bool isLoop)
	{
		// The dictionary indexer throws when no clip has that name.
		audioCtrl[audioIndex].clip = audioClipDic[audioStr];
		audioCtrl[audioIndex].loop = isLoop;
		audioCtrl[audioIndex].Play();
	}
	public virtual void stopAudio(int audioIndex)
	{
		audioCtrl[audioIndex].Stop();
	}

	public virtual void setVolume(int audioIndex,float volume)
	{
		audioCtrl[audioIndex].volume = volume;
	}
	public virtual void setMuteAll(bool isMute)
	{
		for(var i =0;i<audioCtrl.Length;i++)
		{
			audioCtrl[i].mute = isMute;
		}
	}
	public virtual void setPitch(int audioIndex,float pitch)
	{
		audioCtrl[audioIndex].pitch = pitch;
	}
}
