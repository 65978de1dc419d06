using UnityEngine;
using UnityEngine.UI;

//---------generic---------
[System.Serializable]
public class GameInit: MyMonoBehaviour {
	public GameObject audioPlayerObj;
	public GameInit(){}

	// -- Unity fake awake function
	public override void Awake () {
		// A player kept from an earlier load stays; this scene's copy destroys itself in its Start.
		if(GlobalValues.audioPlayerObj==null){
			GlobalValues.audioPlayerObj=audioPlayerObj;
		}
		
		//---Score---
		string sHighScore=PlayerPrefs.GetString("high_score"); //null, ''
		// A missing key comes back empty, which means no saved score; that case goes to the else
		// branch and starts the high score at 0.
		bool isString=string.IsNullOrEmpty(sHighScore);
		if(!isString){
			// A stored value above MAX_SCORE is clamped to it, the ceiling that SaveHighScore saves with,
			// so the high score is kept within 0..MAX_SCORE however it was saved.
			GlobalValues.highScore=int.Parse(sHighScore);
			if(GlobalValues.highScore>GlobalValues.MAX_SCORE){
				GlobalValues.highScore=GlobalValues.MAX_SCORE;
			}
		}else{
			GlobalValues.highScore=0;
		}
		//---
	}	
}
