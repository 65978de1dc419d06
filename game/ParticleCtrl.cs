using System;

[Serializable]
public class ParticleCtrl : MyMonoBehaviour
{
	public override void  Awake ()
	{
		AnimeStop();
	}
	
	public virtual void  AnimeStop ()
	{
		var cachedObj = this.CachedGameObject();
		
		cachedObj.GetComponent<UnityEngine.ParticleSystem>().Stop(true);
	}
	
	public virtual void  AnimePlay ()
	{
		var cachedObj = this.CachedGameObject();
		
		cachedObj.GetComponent<UnityEngine.ParticleSystem>().Play(true);
	}
}
