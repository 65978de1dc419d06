/*
 * Opens the Google Play Games leaderboard. Start activates the platform and reads the ID from
 * GlobalValues. onBtn signs the user in if needed and does nothing if that fails; enterLeaderboard
 * then reports highScore, and the callback shows the leaderboard UI whether the report succeeded
 * or not.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

[System.Serializable]
public class BtnSocial : MonoBehaviour {
	public string leaderboardID;
	public BtnSocial(){}
	
	public virtual void Start(){
		PlayGamesPlatform.Activate();
		leaderboardID = GlobalValues.ANDROID_LEADERBOARD_ID;
	}
		
	public virtual void onBtn(){
		if (Social.localUser.authenticated) {
			    enterLeaderboard();
		  } else {
		      Social.localUser.Authenticate ((bool success) => {
		          if (success) {
		            enterLeaderboard();
		          }
		      });
		  }
	}
	
	public virtual void enterLeaderboard(){
		Social.ReportScore (GlobalValues.highScore,leaderboardID, onScoreReported);
	}

	internal void onScoreReported(bool success){
		PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
	}
	
	//---sub-method---
	public virtual void Main(){}
}
