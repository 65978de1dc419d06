using UnityEngine;

/// <summary>
/// Base of most scripts: the engine's Awake, Start and Update as virtual methods, and the object and
/// transform, looked up once.
/// </summary>
public class MyMonoBehaviour : MonoBehaviour {
	private GameObject cachedGameObject;
	private Transform cachedTransform;

	public virtual void Awake(){
	}

	public virtual void Start(){
	}

	public virtual void Update(){
	}

	public virtual GameObject CachedGameObject(){
		if(cachedGameObject==null){
			cachedGameObject=gameObject;
		}
		return cachedGameObject;
	}

	public virtual Transform CachedTransform(){
		if(cachedTransform==null){
			cachedTransform=transform;
		}
		return cachedTransform;
	}
}
