/*
 * Moves the cat along its path each frame and drives its face reactions, all through flags and
 * values shared in GlobalValues. Awake fills any scene reference left unset by looking it up by
 * tag, and caches the sprite arrays. Update picks a speed from catMoveState and handles a pending
 * happy or angry flag: it swaps the face sprite, sets the state to stop and starts catCountDown,
 * which later sets movement going again. While the cat is not stopped, catMove lerps it right and
 * bobs the up-down group. When the cat passes CAT_DIS_POS it wraps to the start and requests the
 * next question; at CAT_QFAST2_POS it either raises the angry flag or ends fever, scoring the
 * combo and renewing every food.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class AnimeCtrl : MyMonoBehaviour {
	public GameObject catGroup;
	public GameObject upDownGroup;
	public GameObject catFace;
	public GameObject catSprManager;
	public GameObject feverAObj;
	private Sprite[] body;
	private Sprite[] faceNormal;
	private Sprite[] faceHappy;
	private Sprite[] faceAngry;
	private float catSpeed;
	private int yOffset;
	private float time;
	/// <summary>
	/// These two flags let each end-of-path branch in catMove fire once per pass; a happy or angry
	/// reaction also clears them, and the wrap to CAT_FIRST_POS sets them again.
	/// </summary>
	private bool wouldPlayAngryInTheEnd=true;
	private bool wouldPlayHappyInTheEnd=true;
	
	/// <summary>
	/// faceIndex is 0 below FEVER_CAT_INDEX and nowCatIndex-FEVER_CAT_INDEX+1 from there on; if
	/// FEVER_CAT_INDEX were 3, cat index 4 would pick sprite 2.
	/// </summary>
	private int faceIndex;
	public GameObject scoreObj;	
	public GameObject foodSprManager;
	private Sprite[] foodSprs;
	public Transform foodGroupsTra;	
	public override void Awake(){
		GameObject[] objs=null;
		// Each public reference left empty in the Inspector takes the first object with its tag; a
		// missing tag only logs an error and leaves the field null.
		if(catGroup==null){
			objs=GameObject.FindGameObjectsWithTag("CAT_GROUP");
			if(objs!=null && objs.Length!=0){
				catGroup=objs[0];	
			}else{
				Debug.LogError("no CAT_GROUP tag");
			}
		}
		
		
		if(upDownGroup==null){
			objs=GameObject.FindGameObjectsWithTag("CAT_GROUP_UPDOWN");
			if(objs!=null && objs.Length!=0){
				upDownGroup=objs[0];	
			}else{
				Debug.LogError("no CAT_GROUP_UPDOWN tag");
			}
		}
		
		
		if(catSprManager==null){
			objs=GameObject.FindGameObjectsWithTag("CAT_SPR_MANAGER");
			if(objs!=null && objs.Length!=0){
				catSprManager=objs[0];	
			}else{
				Debug.LogError("no CAT_SPR_MANAGER tag");
			}
		}

		
		if(feverAObj==null){
			objs=GameObject.FindGameObjectsWithTag("FOOD_FEVER_ANSWER");
			if(objs!=null && objs.Length!=0){
				feverAObj=objs[0];	
			}else{
				Debug.LogError("no FOOD_FEVER_ANSWER tag");
			}
		}
		

		
		// Requires catSprManager to be set by this point, either in the Inspector or by the tag
		// search above.
		body=catSprManager.GetComponent<CatSprManager>().body;
		faceNormal=catSprManager.GetComponent<CatSprManager>().faceNormal;
		faceHappy=catSprManager.GetComponent<CatSprManager>().faceHappy;
		faceAngry=catSprManager.GetComponent<CatSprManager>().faceAngry;
		
		if(catFace==null){
			objs=GameObject.FindGameObjectsWithTag("CAT_FACE");
			if(objs!=null && objs.Length!=0){
				catFace=objs[0];	
			}else{
				Debug.LogError("no CAT_FACE tag");
			}
		}	



		
		
		// The starting speed matches qFast1, the state the wrap in catMove sets.
		catSpeed=GlobalValues.CAT_FAST_SPEED1;	
		yOffset=GlobalValues.MOVE_OFFSET;		
		
		if(scoreObj==null){
			objs=GameObject.FindGameObjectsWithTag("SCORE");
			if(objs!=null && objs.Length!=0){
				scoreObj=objs[0];	
			}else{
				Debug.LogError("no SCORE tag");
			}
		}		

		
		if(foodSprManager==null){
			objs=GameObject.FindGameObjectsWithTag("FOOD_SPR_MANAGER");
			if(objs!=null && objs.Length!=0){
				foodSprManager=objs[0];	
			}else{
				Debug.LogError("no FOOD_SPR_MANAGER tag");
			}
		}
		// The length of this array is what catMove passes to ReNewFood when it renews the foods.
		foodSprs=foodSprManager.GetComponent<FoodSprManager>().food;

	}


	public override void Start(){

	}
	
	public override void Update(){//checkCatAnime
		if(!GlobalValues.isStop){
			
			//Add Speed---
			if(GlobalValues.isAddCatSpeed){
				// The request is cleared at once, so each request adds CAT_ADD_SPEED to
				// catAddSpeed only one time; the accumulated value is used only by qBuffer.
				GlobalValues.isAddCatSpeed=false;
				GlobalValues.catAddSpeed+=GlobalValues.CAT_ADD_SPEED;					
			}			
			//---
			
			if(GlobalValues.catMoveState==GlobalValues.CatMoveState_ENUM.qFast1){
				catSpeed=GlobalValues.CAT_FAST_SPEED1;
			}else if(GlobalValues.catMoveState==GlobalValues.CatMoveState_ENUM.qBuffer){
				catSpeed=GlobalValues.CAT_SPEED+GlobalValues.catAddSpeed;				
			}else if(GlobalValues.catMoveState==GlobalValues.CatMoveState_ENUM.qFast2){
				catSpeed=GlobalValues.CAT_FAST_SPEED2;
			}
			
			
			
			if(GlobalValues.nowCatIndex>=GlobalValues.FEVER_CAT_INDEX){
				faceIndex=GlobalValues.nowCatIndex-GlobalValues.FEVER_CAT_INDEX+1;
			}else{
				faceIndex=0;
			}	

			// Happy is checked first, so if both flags are set in one frame only happy is handled;
			// while isCatFever is true an angry flag is not acted on and stays set.
			if(GlobalValues.isCatHappy){
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX,"audioCatHappy",false);
				GlobalValues.isCatHappy=false;
				// time is the countdown that catCountDown takes down in 0.1-second steps.
				time=GlobalValues.CAT_HAPPY_STOP_TIME;
				catFace.GetComponent<Image>().sprite=faceHappy[faceIndex];
				GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.stop;
				StartCoroutine("catCountDown", "happy");
				wouldPlayAngryInTheEnd=false;
				wouldPlayHappyInTheEnd=false;
				
			}else if(GlobalValues.isCatAngry && !GlobalValues.isCatFever){
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX,"audioCatAngry",false);
				time=GlobalValues.CAT_ANGRY_STOP_TIME;
				GlobalValues.isCatAngry=false;
				
				wouldPlayAngryInTheEnd=false;
				wouldPlayHappyInTheEnd=false;				
				
				catFace.GetComponent<Image>().sprite=faceAngry[faceIndex];
				GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.stop;
				StartCoroutine("catCountDown", "angry");
				
			}	
			
			// Once stopped, the cat stays in place until catCountDown sets a moving state.
			if(GlobalValues.catMoveState!=GlobalValues.CatMoveState_ENUM.stop){
				catMove (catSpeed);	
			}
			
			// The wrap inside catMove sets this flag, so the next question starts in the same
			// frame as the wrap.
			if(GlobalValues.isNextQuest){				
				GlobalValues.isNextQuest=false;
				GlobalFuncs.NextQuestion(CachedGameObject());					
			}			
		}
	}
	
	/// <summary>
	/// Each step waits 0.1 s, takes 0.1 off time, and starts a new instance of itself with the same
	/// kind. Once time reaches zero it reloads the kind's stop time and sets the next move state.
	/// For example, a stop time of 1.0 takes about ten steps, roughly one second.
	/// </summary>
	public virtual IEnumerator catCountDown(string kind){
		yield return new WaitForSeconds(0.1f);		
		time=time-0.1f;
		if(time <= 0){
			if(kind=="happy"){
				time=GlobalValues.CAT_HAPPY_STOP_TIME;
			}else{
				time=GlobalValues.CAT_ANGRY_STOP_TIME;
			}
			// Only "feverTime" brings back the normal face and qBuffer; happy and angry resume at
			// qFast2.
			if(kind=="feverTime"){
				catFace.GetComponent<Image>().sprite=faceNormal[faceIndex];
				GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.qBuffer;
			}else{
				GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.qFast2;
			}
			
			StopCoroutine("catCountDown");
			
		}else{
			StartCoroutine("catCountDown",kind);
		}
		
	}
	
	/// <summary>
	/// Moves the cat right by a frame-scaled share of MOVE_OFFSET and bobs the up-down group. It
	/// also handles the wrap back to the start and the checks at the end of the path.
	/// </summary>
	private void catMove(float speed){
		// toPos holds the position from before this frame's move, so every range check below looks
		// at that earlier position.
		Vector3 toPos=catGroup.transform.localPosition;
		float deltaSpeed;
		Vector3 upDownPos=upDownGroup.transform.localPosition;
		
		//catMove---
		Vector3 pos=catGroup.transform.localPosition;
		Vector3 newPos = new Vector3(pos.x + GlobalValues.MOVE_OFFSET,pos.y, pos.z);
		// The lerp fraction is kept within 0.01..0.99. For example, deltaTime 0.016 and speed 10
		// give 0.16, so the cat covers 16% of MOVE_OFFSET this frame.
		deltaSpeed = Time.deltaTime * speed;
		if(deltaSpeed >= 1){
			deltaSpeed = 0.99f;
		}else if(deltaSpeed <=0 ){
			deltaSpeed = 0.01f;
		}	
		
		
		catGroup.transform.localPosition = Vector3.Lerp(pos, newPos, deltaSpeed);
		
		
		// Past CAT_DIS_POS the cat jumps back to CAT_FIRST_POS at qFast1, re-arms both end-of-path
		// flags and requests the next question.
		if(toPos.x >= GlobalValues.CAT_DIS_POS.x){
			GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.qFast1;			
			toPos=GlobalValues.CAT_FIRST_POS;
			catGroup.transform.localPosition=GlobalValues.CAT_FIRST_POS;
			

			wouldPlayAngryInTheEnd=true;		
			wouldPlayHappyInTheEnd=true;	
			GlobalValues.isNextQuest=true;		
		}
		//---	

		//upDown---
		Vector3 upDownnewPos=upDownGroup.transform.localPosition;
		// The check uses the y from before this frame. When it is at or beyond ±CAT_UPDOWN_OFFSET,
		// the bob direction flips and y snaps back to the limit on the side it reached.
		bool isOverHeight=(upDownPos.y >= GlobalValues.CAT_UPDOWN_OFFSET || upDownPos.y <= -GlobalValues.CAT_UPDOWN_OFFSET);
		if( isOverHeight ){
			Vector3 resetPos=upDownnewPos;
			yOffset=-yOffset;
			if(yOffset < 0){
				resetPos.y=GlobalValues.CAT_UPDOWN_OFFSET;
			}else{
				resetPos.y=-GlobalValues.CAT_UPDOWN_OFFSET;
			}
			upDownGroup.transform.localPosition=resetPos;
		}
		
		// The target is built from the y read before any snap plus the flipped yOffset, and the
		// lerp below runs from the current, possibly snapped, position.
		Vector3 newPos1=new Vector3(upDownnewPos.x, upDownnewPos.y + yOffset,upDownnewPos.z);	
		
		// This is the same 0.01..0.99 clamp, here applied to CAT_UPDOWN_SPEED.
		deltaSpeed = Time.deltaTime * GlobalValues.CAT_UPDOWN_SPEED;
		if(deltaSpeed >= 1){
			deltaSpeed = 0.99f;
		}else if(deltaSpeed <=0 ){
			deltaSpeed = 0.01f;
		}	
		upDownGroup.transform.localPosition = Vector3.Lerp(upDownGroup.transform.localPosition, newPos1, deltaSpeed);
		//---
		
		if(GlobalValues.catMoveState!=GlobalValues.CatMoveState_ENUM.stop){
			// Between the two quest positions the cat goes to qBuffer, unless it is already in the
			// qFast2 recovery speed.
			if(toPos.x>=GlobalValues.CAT_QFAST1_POS && toPos.x<GlobalValues.CAT_QFAST2_POS){	
				if(GlobalValues.catMoveState!=GlobalValues.CatMoveState_ENUM.qFast2){
					GlobalValues.catMoveState=GlobalValues.CatMoveState_ENUM.qBuffer;
				}
			}
		}
		
		// Outside fever readiness, reaching CAT_QFAST2_POS breaks the run of right foods and makes
		// the cat angry unless it is already happy.
		if(toPos.x>=GlobalValues.CAT_QFAST2_POS && wouldPlayAngryInTheEnd && !GlobalValues.isReadyFever){ //angry
			if(!GlobalValues.isCatHappy){
				GlobalValues.isCatAngry=true;	
			}
			GlobalValues.continueRightFoodCount=0;
			wouldPlayAngryInTheEnd=false;
			
		}else if(GlobalValues.isReadyFever && toPos.x>=GlobalValues.CAT_QFAST2_POS && wouldPlayHappyInTheEnd){ //fever
			feverAObj.GetComponent<CanvasGroup>().alpha=0;
			RectTransform rtF=feverAObj.GetComponent<RectTransform>(); 
			rtF.sizeDelta=new Vector2(GlobalValues.FEVER_FOOD_MINI_WIDTH,GlobalValues.FEVER_FOOD_MINI_HEIGHT);
			
			//---feverTimeAll
			GlobalValues.feverBigTime=0;
			// A non-zero combo makes the cat happy and, unless time is up, adds
			// FOOD_SCORE_FEVER*feverCombo; a combo of 4 at 100 points per food would add 400. A
			// zero combo makes the cat angry instead, unless it is already happy.
			if(GlobalValues.feverCombo!=0){
				GlobalValues.isCatHappy=true;				
				if(!GlobalValues.isTimeUp){
					scoreObj.GetComponent<ScoreCtrl>().addScore(GlobalValues.FOOD_SCORE_FEVER*GlobalValues.feverCombo);
				}				
			}else if(!GlobalValues.isCatHappy){
				GlobalValues.isCatAngry=true;
			}
			GlobalFuncs.SetFever(false, CachedGameObject());
			
			//fever over -- fever food tag ---	
			int foodlen=foodGroupsTra.GetChild(0).childCount;
			int foodgroupLen=foodGroupsTra.childCount;
			//renew food	
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND2_INDEX, "audioFoodChange", false);				
			for(int i=0;i<foodlen;i++){
				for(int k=0;k<foodgroupLen;k++){
					int ranI=GlobalFuncs.ReNewFood( foodSprs.Length );
					foodGroupsTra.GetChild(k).GetChild(i).gameObject.GetComponent<BtnFood>().clickAnime();
					foodGroupsTra.GetChild(k).GetChild(i).gameObject.GetComponent<FoodImgData>().changeFoodImg(ranI);
				}//for

			}//for
			GlobalFuncs.SetFeverBgAnime(false,CachedGameObject());		
			wouldPlayHappyInTheEnd=false;		
			// The combo is cleared only after it has been scored above.
			GlobalValues.feverCombo=0;
		}//if
		
	}//func
}
