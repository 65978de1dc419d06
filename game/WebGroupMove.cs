/*
 * Scrolls a row of webs along x each frame unless the game is stopped, at one of two global
 * speeds. When the leading sibling has passed WEB_DIS_POS, it jumps to WEB_LAST_POS and becomes
 * the last sibling. After each move, child 1 of the parent is kept WEB_DISTANCE left of child 0.
 */
using UnityEngine;

public class WebGroupMove : MyMonoBehaviour {
	
	private float foodSpeed;
	private int index;
	private int moveType;
	
	public override void Awake (){
		foodSpeed = GlobalValues.FOOD_SPEED1;
	}
	
	public override void Start () {

	}
	
	// Update is called once per frame
	public override void  Update () {

		if (!GlobalValues.isStop) {
			if (GlobalValues.isOnBtnFoodSpeed) {
				foodSpeed = GlobalValues.FOOD_SPEED2;
			} else {
				foodSpeed = GlobalValues.FOOD_SPEED1;
			}
			
			move (foodSpeed);
		}
	
	}
	
	private void move(float speed){
		
		index = CachedTransform().GetSiblingIndex();
		
		Vector3 nowPos = CachedTransform().localPosition;
		
		int childNum = CachedTransform().childCount;
		
		if (index == 0) {
			if (nowPos.x > GlobalValues.WEB_DIS_POS.x) {
				CachedTransform().localPosition = GlobalValues.WEB_LAST_POS;
				
				
				//move to end
				int end = CachedTransform().parent.childCount - 1;
				CachedTransform().SetSiblingIndex(end);

			}
		}
		
		
		
		
		
		Vector3 disPos = new Vector3(CachedTransform().localPosition.x +GlobalValues.MOVE_OFFSET, CachedTransform().localPosition.y, CachedTransform().localPosition.z);
		
		// The lerp moves the row MOVE_OFFSET * deltaTime * speed along x each frame.
		CachedTransform().localPosition = Vector3.Lerp(CachedTransform().localPosition, disPos, Time.deltaTime * speed);
		
		

		// Every row runs this spacing check each frame, and it always compares the parent's first
		// two children rather than this row's neighbours.
		Transform parent = CachedTransform().parent;
		
		
		
		int first = 0;
		int second = 1;
		
		int firstPos = (int)parent.GetChild(first).localPosition.x;
		
		int secondPos = (int)parent.GetChild(second).localPosition.x;
		
		// x values are truncated to int first, so 300.9 and 150.2 give 300 and 150 and a dis of
		// 150.
		int dis = firstPos - secondPos;
		
		if(dis != GlobalValues.WEB_DISTANCE){
			
			
			float x = parent.GetChild(first).localPosition.x - GlobalValues.WEB_DISTANCE;
			Vector3 pos = parent.GetChild(second).localPosition;
			pos.x = x;
			parent.GetChild(second).localPosition = pos;
		}
		
		
		
	}
	

}
