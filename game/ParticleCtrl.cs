/*
 * Stops this object's particle system on wake; AnimePlay and AnimeStop then start or stop it with
 * children.
 */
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
		this.CachedGameObject().GetComponent<UnityEngine.ParticleSystem>().Stop(true);
	}
	
	public virtual void  AnimePlay ()
	{
		this.CachedGameObject().GetComponent<UnityEngine.ParticleSystem>().Play(true);
	}
}
