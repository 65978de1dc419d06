/*
 * Scrolls a row of food buttons along x each frame unless the game is stopped, at one of two
 * speeds chosen by a global flag. When the leading sibling has passed FOOD_DIS_POS, it jumps to
 * FOOD_LAST_POS and becomes the last sibling. Each of its children then gets a new random food.
 * Its gap to the row before it is then corrected to FOOD_DISTANCE.
 */
using UnityEngine;

public class FoodGroupMove : MyMonoBehaviour {

	public GameObject foodSprManager;
	private Sprite[] foodSprs;
	private float foodSpeed;
	private int index;
	private int moveType;

	public override void Awake (){
		if (foodSprManager == null) {
			// If no manager is assigned, the first object tagged FOOD_SPR_MANAGER is used.
			GameObject[] gameObjs = GameObject.FindGameObjectsWithTag ("FOOD_SPR_MANAGER");
			if (gameObjs != null && gameObjs.Length != 0) {
				foodSprManager = gameObjs [0];
			} else
				Debug.LogError ("no FOOD_SPR_MANAGER tag");
		}
		foodSprs = foodSprManager.GetComponent<FoodSprManager> ().food;
		foodSpeed = GlobalValues.FOOD_SPEED1;
	
	}
	
	public override void Start () {
	
	}
	
	// Update is called once per frame
	public override void Update () {
		if (!GlobalValues.isStop) {
			if(GlobalValues.isOnBtnFoodSpeed){
				foodSpeed = GlobalValues.FOOD_SPEED2;
			}else{
				foodSpeed = GlobalValues.FOOD_SPEED1;
			}

			move(foodSpeed);
		}
	
	}
	
	private void move(float speed){
		
		// Only the row at sibling index 0, the leading one, is tested for recycling.
		index = CachedTransform().GetSiblingIndex();
		
		Vector3 nowPos = CachedTransform().localPosition;
		
		int childNum = CachedTransform().childCount;
		
		if (index == 0) {
			if (nowPos.x > GlobalValues.FOOD_DIS_POS.x) {
				CachedTransform().localPosition = GlobalValues.FOOD_LAST_POS;
		
			
				//move to end
				int end = CachedTransform().parent.childCount - 1;
				CachedTransform().SetSiblingIndex(end);
				for (int i = 0; i < childNum; i++) {
					
					// ReNewFood is given the sprite count, and each child draws its own value.
					int randNum = GlobalFuncs.ReNewFood (foodSprs.Length);
	
					
					CachedTransform().GetChild(i).gameObject.GetComponent<FoodImgData>().changeFoodImg(randNum);
				}
				
				//set distance
				
				index = CachedTransform().GetSiblingIndex ();
				
				Transform parent = CachedTransform().parent;
				// After the move, index is the last sibling and first is the row just before it.
				// For example, with 4 rows index is 3, so first is 2 and second is 3, which is
				// this row. The clamp covers index 0.
				int first = index -1;
				int second = index;
				
				if(first < 0){
					first = 0;
					second = 1;
				}
				
				int firstPos = (int)parent.GetChild(first).localPosition.x;
				
				int secondPos = (int)parent.GetChild(second).localPosition.x;
				
				// Both x values are truncated to int before comparing. For example, 100.7 and
				// -50.2 become 100 and -50, giving dis 150, so drift under one unit is not
				// corrected.
				int dis = firstPos - secondPos;
				
				if(dis != GlobalValues.FOOD_DISTANCE){
					
					
					// This row is placed exactly FOOD_DISTANCE left of the row before it, using
					// that row's untruncated x.
					float x = parent.GetChild(first).localPosition.x - GlobalValues.FOOD_DISTANCE;
					Vector3 pos = parent.GetChild(second).localPosition;
					pos.x = x;
					parent.GetChild(second).localPosition = pos;
				}
			}
		}
			

		

		
		Vector3 disPos = new Vector3(CachedTransform().localPosition.x +GlobalValues.MOVE_OFFSET, CachedTransform().localPosition.y, CachedTransform().localPosition.z);

		// Lerping toward a point MOVE_OFFSET ahead gives a per-frame step of MOVE_OFFSET times
		// deltaTime times speed.
		CachedTransform().localPosition = Vector3.Lerp(CachedTransform().localPosition, disPos, Time.deltaTime * speed);

	
	}
	
}
