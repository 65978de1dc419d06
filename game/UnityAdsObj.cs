/*
 * Initializes Unity Ads with the Android game ID and shows the default ad as soon as one is ready,
 * once per instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsObj : MyMonoBehaviour {

	string gameID = string.Empty;
	string LogMsg = "LogMsg : ";
	bool IsAds;

	public override void Awake (){

		gameID = GlobalValues.ANDROID_UNITYADS_ID;


		//start ad
		Advertisement.Initialize(gameID, GlobalValues.IS_AD_TEST);
	}

	public override void Update (){
		//Load ad finish
		if (Advertisement.isReady()&& !IsAds) {
			Advertisement.Show (null, new ShowOptions());
			LogMsg = string.Empty;

			IsAds = true;
		}
		else if(!IsAds)
			LogMsg = "Loading...";
	}


	public virtual void OnGUI(){         
		// Draws the status text at the top-left; it is empty once the ad has been shown.
		GUI.Label (new Rect (0,0, 800, 600), LogMsg);         
	}
}
