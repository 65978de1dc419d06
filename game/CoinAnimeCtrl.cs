/*
 * Animates one coin and its parent. After the coin's Y-rotation clip ends, the parent flies to
 * COIN_TARGET, then fades out, then snaps back to its start position at full alpha so it can run
 * again. Awake records the parent's position and sibling index and finds the score objects by tag.
 * Flight time grows with the sibling index, so the coins arrive one after another, and the last
 * sibling starts the score "add" animation and shows GlobalValues.addScore.
 */
using UnityEngine;

[System.Serializable]
public class CoinAnimeCtrl : MyMonoBehaviour {
	private Vector3 oPos;
	private Animator coinAnime;
	private int coinRotate;	
	private Transform thisParentTrans;
	public GameObject scoreAddGroupObj;
	public GameObject scoreAddNumbersObj;
	private Animator scoreAnime;
	private int coinI;
	public CoinAnimeCtrl(){
 		coinRotate=Animator.StringToHash("Base Layer.coinYRotation");
	}

	//---sub-method---
	public override void Awake(){
		thisParentTrans=CachedTransform().parent;
		oPos=thisParentTrans.localPosition;
		coinAnime=CachedGameObject().GetComponent<Animator>();
		// The flight lasts COIN_FLY_SPEED*(coinI+1); with 0.2 and index 2 it would take 0.6
		// seconds.
		coinI=thisParentTrans.GetSiblingIndex();
		
		GameObject[] objs=null;
		if(scoreAddGroupObj==null){
			objs=GameObject.FindGameObjectsWithTag("SCORE_ADD_GROUP");
			if(objs!=null && objs.Length!=0){
				scoreAddGroupObj=objs[0];	
			}else{
				Debug.LogError("no SCORE_ADD_GROUP tag");
			}
		}
		
		
		if(scoreAddNumbersObj==null){
			objs=GameObject.FindGameObjectsWithTag("SCORE_ADD_NUMBERS");
			if(objs!=null && objs.Length!=0){
				scoreAddNumbersObj=objs[0];	
			}else{
				Debug.LogError("no SCORE_ADD_NUMBERS tag");
			}
		}				
		scoreAnime=scoreAddGroupObj.GetComponent<Animator>();
	}
		
	public override void Update(){
		AnimatorStateInfo coinAnimeState=coinAnime.GetCurrentAnimatorStateInfo(0);

		if(coinAnimeState.nameHash==coinRotate){
			float animeLen=0;
			AnimationInfo[] animationInfo= coinAnime.GetCurrentAnimationClipState(0);
			foreach (AnimationInfo ai in animationInfo) 
			{ 
			    animeLen = ai.clip.length; 				
				break;
			} 
			
			// Playing "coinNormal" moves the Animator out of the rotation state, so each rotation
			// starts only one flight.
			if(animeLen!=0 && coinAnimeState.normalizedTime>=1){
				coinAnime.Play ("coinNormal");
				Vector3 to=GlobalValues.COIN_TARGET;
				LeanTween.move(thisParentTrans.gameObject.GetComponent<RectTransform>(), to, GlobalValues.COIN_FLY_SPEED*(coinI+1)).setEase(LeanTweenType.easeInOutQuad).setOnComplete(flyOnCompleteFunc);
			}
		}	
	}//update

	public virtual void flyOnCompleteFunc(){
		if(coinI==thisParentTrans.parent.childCount-1){
			scoreAnime.SetTrigger ("add"); 
			scoreAddNumbersObj.GetComponent<NumbersCtrl>().setNumber (GlobalValues.addScore);
		}
			
		LeanTween.value(thisParentTrans.gameObject, setCoinAlpha, 1f, 0f, GlobalValues.COIN_DIS_SPEED).setEase(LeanTweenType.easeInOutQuad).setOnComplete(OutOnCompleteFunc);
	}
	
	public virtual void setCoinAlpha(float val) {
		// Only coins with an index below showCoin fade; the others keep their alpha while the fade
		// tween runs.
		if(coinI<GlobalValues.showCoin){
			thisParentTrans.gameObject.GetComponent<CanvasGroup>().alpha = val;
		}
	}
		
	public virtual void OutOnCompleteFunc(){
		// The position and alpha are restored here so a later setRotate can run the whole sequence
		// again.
		thisParentTrans.localPosition=oPos;		
		thisParentTrans.gameObject.GetComponent<CanvasGroup>().alpha=1f;
		LeanTween.cancel(thisParentTrans.gameObject);
	}	
	
	public virtual void setRotate(){
		coinAnime.SetTrigger ("coinYRotation");
	}		
		
}//class
