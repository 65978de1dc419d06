/*
 * Holds the cat's sprite arrays, set in the Inspector; AnimeCtrl reads four of them in its Awake.
 */
using UnityEngine;

[System.Serializable]
public class CatSprManager : MyMonoBehaviour {
	public Sprite[] body;
	public Sprite[] faceNormal;
	public Sprite[] faceHappy;
	public Sprite[] faceAngry;
	public Sprite[] bar;
	public CatSprManager(){}
}//class
