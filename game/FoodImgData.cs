/*
 * Holds one food button's sprite index and shows the matching sprite from the shared
 * FoodSprManager list. changeFoodImg restores full opacity and makes the button interactable
 * again. Choosing the last sprite in the list turns on blinking, which Update drives.
 */
using UnityEngine;

public class FoodImgData : MyMonoBehaviour {

	private GameObject foodSprManager;
	private Sprite[] foodSprs;
	public int foodSprIndex;
	public GameObject foodImg;
	private bool isBlink = false;
	
	// Use this for initialization
	public override void Awake () {
		// This takes the first tagged manager directly and treats child 0 as the food image.
		foodSprManager = GameObject.FindGameObjectsWithTag ("FOOD_SPR_MANAGER") [0];
		foodImg = CachedTransform ().GetChild (0).gameObject;

		foodSprs = foodSprManager.GetComponent<FoodSprManager> ().food;
		foodSprIndex = GlobalFuncs.ReNewFood (foodSprs.Length);

		changeFoodImg (foodSprIndex);
	}
	
	// Update is called once per frame
	public override void Update () {
		if (isBlink) {
			// frameCount % 60 / 60f ramps alpha from 0 to 59/60 every 60 frames, so frame 90 gives
			// 30/60 = 0.5.
			float alphaNum = Time.frameCount%60/60f;
			
			Color foodObjColor = foodImg.GetComponent<UnityEngine.UI.Image> ().color;
			foodObjColor.a = alphaNum;
			foodImg.GetComponent<UnityEngine.UI.Image> ().color = foodObjColor;
		}
			
		
	}

	public virtual void setBlink (bool blink){
		isBlink = blink;
	}

	public virtual void changeFoodImg(int index){
		
		Color oldFoodObj = foodImg.GetComponent<UnityEngine.UI.Image> ().color;
		oldFoodObj.a = 1;
		foodImg.GetComponent<UnityEngine.UI.Image> ().color = oldFoodObj;

		
		CachedGameObject().GetComponent<UnityEngine.UI.Button> ().interactable = true;
		
		foodSprIndex = index;
		foodImg.GetComponent<UnityEngine.UI.Image> ().sprite = foodSprs [index];



		// Index Length - 1 is the blinking food. Any other index stops blinking and sets alpha
		// back to 1.
		if (index == foodSprs.Length - 1) {
			isBlink = true;
		} else {
			isBlink = false;
			Color foodObj = foodImg.GetComponent<UnityEngine.UI.Image> ().color;
			foodObj.a = 1;
			foodImg.GetComponent<UnityEngine.UI.Image> ().color = foodObj;
		
		}
	

	}
	
	
}
