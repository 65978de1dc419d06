/*
 * This older variant drives the reactions through Animators instead of sprites. Each frame Update
 * reads the current state of the cat-face Animator and the answer Animator and mirrors them into
 * the GlobalValues fever, angry, happy and answer-drop flags. Once a clip runs past its end it
 * switches back to "normal" and may start the next question; the Set*Anime methods fire the
 * triggers that enter those states.
 */
using UnityEngine;

[System.Serializable]
public class AnimeCtrlOld : MyMonoBehaviour {
	public Sprite spr;
	public GameObject catFaceAnime;
	public GameObject answerGroup;
	private Animator answerAnime;

	private Animator anime;
	private int angryAnime;
	private int happyAnime;
	private int feverAnime;
	private int answerDropAnime;
	private bool isFinishCatAngry;
	private bool isFinishAnswerDrop;
	/// <summary>
	/// The state hashes are computed once here and compared with nameHash in Update.
	/// </summary>
	public AnimeCtrlOld(){
		angryAnime=Animator.StringToHash("Base Layer.catAngry");
		happyAnime=Animator.StringToHash("Base Layer.catHappy");
		feverAnime=Animator.StringToHash("Base Layer.catFeverTime");
		answerDropAnime=Animator.StringToHash("Base Layer.answerDrop");		
	}
	
	
	public override void Start(){
		// Update depends on both Animators cached here.
		anime=catFaceAnime.GetComponent<Animator>();
		answerAnime=answerGroup.GetComponent<Animator>();
	}
	
	public override void Update(){//checkCatAnime
		AnimatorStateInfo state=anime.GetCurrentAnimatorStateInfo(0);
		AnimatorStateInfo answerState=answerAnime.GetCurrentAnimatorStateInfo(0);
		if(state.nameHash==feverAnime){ //fever cat
			GlobalValues.isCatFever=true;
			// animeLen is used only as a guard: it holds the length of the first clip playing, and
			// a zero means no clip is playing.
			float animeLen=0;
			AnimationInfo[] animationInfo= anime.GetCurrentAnimationClipState(0);
			foreach (AnimationInfo ai in animationInfo) 
			{ 
			    animeLen = ai.clip.length; 				
				break; 
			} 
			//func---
			if(animeLen!=0 && state.normalizedTime>6){
				SetCatNormalAnime();
				
				GlobalValues.isCatFever=false;
				GlobalFuncs.NextQuestion(CachedGameObject());	
			}//if	
					
		}else{
			GlobalValues.isCatFever=false;
		}//if		
		
		if(state.nameHash==angryAnime){ //angry cat
			GlobalValues.isCatAngry=true;
			float animeLen=0;
			AnimationInfo[] animationInfo= anime.GetCurrentAnimationClipState(0);
			foreach (AnimationInfo ai in animationInfo) 
			{ 
			    animeLen = ai.clip.length; 				
				break; 
			} 
			//func---
			if(animeLen!=0 && state.normalizedTime>1){
				// This latch stays set until the check at the end of Update clears it.
				isFinishCatAngry=true;
				SetCatNormalAnime();				
			}//if	
					
		}else{
			GlobalValues.isCatAngry=false;
		}//if

		if(state.nameHash==happyAnime){
			GlobalValues.isCatHappy=true;
			float animeLen=0;
			AnimationInfo[] animationInfo= anime.GetCurrentAnimationClipState(0);
			foreach (AnimationInfo ai in animationInfo) 
			{ 
			    animeLen = ai.clip.length; 				
				break; 
			} 
			//func---
			if(animeLen!=0 && state.normalizedTime>1){
				SetCatNormalAnime();
				
				if(GlobalValues.isNextQuest){				
					GlobalValues.isNextQuest=false;
					GlobalFuncs.NextQuestion(CachedGameObject());					
				}

			}//if	
					
		}else{
			GlobalValues.isCatHappy=false;
		}//if
		
		if(answerState.nameHash==answerDropAnime){
			GlobalValues.isAnswerDrop=true;
			float animeLen=0;
			AnimationInfo[] animationInfo= answerAnime.GetCurrentAnimationClipState(0);
			foreach (AnimationInfo ai in animationInfo) 
			{ 
			    animeLen = ai.clip.length; 				
				break; 
			} 
			//func---
			if(animeLen!=0 && answerState.normalizedTime>1){
				isFinishAnswerDrop=true;
				SetAnswerNormalAnime();
				GlobalFuncs.AnswerDis(CachedGameObject());
			}//if	
					
		}else{
			GlobalValues.isAnswerDrop=false;
		}//if
		
		// After an angry reaction, the next question waits for three things: the angry clip and
		// the answer-drop clip have both finished and isNextQuest is set.
		if(isFinishCatAngry && isFinishAnswerDrop && GlobalValues.isNextQuest){
			isFinishCatAngry=false;
			isFinishAnswerDrop=false;			
			GlobalValues.isNextQuest=false;
			GlobalFuncs.NextQuestion(CachedGameObject());	
		}

	}//update

	public virtual void SetAnswerDropAnime ()
	{
		answerAnime.SetTrigger("answerDrop");
	}
		
	public virtual void SetAnswerNormalAnime ()
	{
		answerAnime.Play("normal");
	}
		
	public virtual void SetCatAngryAnime(){
		anime.SetTrigger("catAngry");
	}
	
	public virtual void SetCatHappyAnime(){
		anime.SetTrigger("catHappy");
	}	

	public virtual void SetCatFeverTimeAnime(){
		anime.SetTrigger("catFeverTime");
	}	

	public virtual void SetCatNormalAnime(){
		anime.Play("normal");
	}

}//class
