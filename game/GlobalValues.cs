/*
 * Keeps the game's process-wide state in public static fields of one class: tuning values for
 * timing, scoring, movement and screen positions, the flags and counters of a round in play, and
 * the language table that LangDic fills and reads. Every reader and writer shares one copy, so a
 * change made anywhere is seen everywhere. Nothing here resets any field, so code that starts a
 * new round must clear the counters, flags and lists it reuses.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public class GlobalValues
{
	[System.NonSerialized]
	public static string lang = LangDic.LANG_JP;
	[System.NonSerialized]
	public static Hashtable langDic = new Hashtable();
	[System.NonSerialized]
	public static bool isInit = false;
	[System.NonSerialized]
	public static GameObject audioPlayerObj = null;
	[System.NonSerialized]
	public static List<GameObject> displayerPanelNow = new List<GameObject>();
	[System.NonSerialized]
	public static Hashtable panelsPool = new Hashtable();
	[System.NonSerialized]
	public static List<List<int>> questionList = new List<List<int>>();
	[System.NonSerialized]
	public static List<int> questionNowList = new List<int>();
	[System.NonSerialized]
	public static List<int> answerNowList = new List<int>();
	[System.NonSerialized]
	public static int feverQuestionNow = 0;
	[System.NonSerialized]
	public static int feverCombo = 0;
	[System.NonSerialized]
	public static bool isCatAngry = false;
	[System.NonSerialized]
	public static bool isCatHappy = false;
	[System.NonSerialized]
	public static bool isCatFever = false;
	[System.NonSerialized]
	public static bool isReadyFever = false;
	[System.NonSerialized]
	public static bool isAnswerDrop = false;
	[System.NonSerialized]
	public static bool isNextQuest = false;
	
	/// <summary>
	/// Upper-case fields are plain mutable statics rather than const or readonly, so assigning one
	/// at runtime changes it for every later reader.
	/// </summary>
	[System.NonSerialized]
	public static int FEVER_TIME_COUNT = 30;
	[System.NonSerialized]
	public static int TIME_COUNT = 90;
	[System.NonSerialized]
	public static int AD_COUNT = 3;
	/// <summary>
	/// NEWFOOD_LAYER_NUM, NEWFOOD_LAYER_INDEX_BASE and NEWFOOD_LAYER_INDEX each hold five entries
	/// that line up by position, and at every position the base entry does not exceed the index
	/// entry, e.g. position 2 pairs 80 with 7 and 15; editing one array means keeping the other two
	/// the same length.
	/// </summary>
	[System.NonSerialized]
	public static int[] NEWFOOD_LAYER_NUM = {0,40,80,120,160};
	[System.NonSerialized]
	public static int[] NEWFOOD_LAYER_INDEX_BASE = {0,0,7,12,18};
	[System.NonSerialized]
	public static int[] NEWFOOD_LAYER_INDEX = {6,10,15,21,28};
	[System.NonSerialized]
	public static int NEWFOOD_INIT_COUNT = 4;
	[System.NonSerialized]
	public static int ALARM_SECOND = 9;
	[System.NonSerialized]
	public static int MAX_SCORE = 999999;
	
	[System.NonSerialized]
	public static int score = 0;
	[System.NonSerialized]
	public static int addScore = 0;
	[System.NonSerialized]
	public static int showCoin = 0;
	[System.NonSerialized]
	public static int highScore = 0;
	
	[System.NonSerialized]
	public static int continueRightFoodCount = 0;
	[System.NonSerialized]
	public static int rightFoodCount = 0;
	[System.NonSerialized]
	public static int feverFoodCount = 0;
	[System.NonSerialized]
	public static int allFoodCount = 0;
	
	[System.NonSerialized]
	public static bool isOnBtnFoodSpeed = false;
	[System.NonSerialized]
	public static bool isAddCatSpeed = false;
	[System.NonSerialized]
	public static float catAddSpeed = 0.0f;
	[System.NonSerialized]
	public static int nowCatIndex = 0;
	
	[System.NonSerialized]
	public static int nowtime = 0;
	[System.NonSerialized]
	public static bool isTimeUp = false;
	
	/// <summary>
	/// The three audio indices are distinct and contiguous, 0 through 2; a fourth would take 3 to
	/// keep them so.
	/// </summary>
	[System.NonSerialized]
	public static int AUDIO_BGM_INDEX = 0;
	[System.NonSerialized]
	public static int AUDIO_SND_INDEX = 1;
	[System.NonSerialized]
	public static int AUDIO_SND2_INDEX = 2;
	
	[System.NonSerialized]
	public static int feverBigTime = 0;
	
	[System.NonSerialized]
	public static int TIME_FOOD_RATE = 2;
	[System.NonSerialized]
	public static int TIME_FOOD_ADD = 3;
	[System.NonSerialized]
	public static int MOVE_OFFSET = 100;
	[System.NonSerialized]
	public static float FOOD_SPEED1 = 0.3f;
	[System.NonSerialized]
	public static float FOOD_SPEED2 = 5f;
	[System.NonSerialized]
	public static float FOOD_DISTANCE = 127.5f;
	/// <summary>
	/// FOOD_LAST_POS and FOOD_DIS_POS share y = -155 and z = 0 and lie 744 apart on x, from -384 to
	/// 360.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 FOOD_LAST_POS = new Vector3(-384, -155, 0);
	[System.NonSerialized]
	public static Vector3 FOOD_DIS_POS = new Vector3(360, -155, 0);
	
	[System.NonSerialized]
	public static float WEB_DISTANCE = 639.5f;
	/// <summary>
	/// WEB_LAST_POS and WEB_DIS_POS mirror each other about x = 0, 1280 apart, on the same y = -155
	/// as the food positions.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 WEB_LAST_POS = new Vector3(-640f, -155, 0);
	[System.NonSerialized]
	public static Vector3 WEB_DIS_POS = new Vector3(640, -155, 0);
	
	[System.NonSerialized]
	public static float CAT_HAPPY_STOP_TIME = 0.2f;
	[System.NonSerialized]
	public static float CAT_ANGRY_STOP_TIME = 0.5f;
	[System.NonSerialized]
	public static int FOOD_ADD_CAT_SPEED_COUNT = 20;
	[System.NonSerialized]
	public static float CAT_SPEED = 0.45f;
	[System.NonSerialized]
	public static float CAT_ADD_SPEED = 0.02f;
	[System.NonSerialized]
	public static float CAT_FEVER_SPEED = 0.3f;
	[System.NonSerialized]
	public static float CAT_UPDOWN_SPEED = 1.0f;
	[System.NonSerialized]
	public static int CAT_UPDOWN_OFFSET = 15;
	/// <summary>
	/// Along x the cat values run in order: CAT_FIRST_POS at -455, CAT_QFAST1_POS at -250,
	/// CAT_QFAST2_POS at 280, CAT_DIS_POS at 610, which follows the order of qFast1 then qFast2 in
	/// CatMoveState_ENUM.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 CAT_FIRST_POS = new Vector3(-455, 0 , 0);
	[System.NonSerialized]
	public static Vector3 CAT_DIS_POS = new Vector3(610, 0, 0);
	[System.NonSerialized]
	public static int CAT_QFAST1_POS = -250;
	[System.NonSerialized]
	public static int CAT_QFAST2_POS = 280;
	[System.NonSerialized]
	public static float CAT_FAST_SPEED1 = 10.0f;
	[System.NonSerialized]
	public static float CAT_FAST_SPEED2 = 20.0f;
	
	[System.NonSerialized]
	public static int LAST_FOOD_NUM = 2;
	
	/// <summary>
	/// Food scores double per step, 100, 200, 400, while the fever score equals FOOD_SCORE_3.
	/// </summary>
	[System.NonSerialized]
	public static int FOOD_SCORE_2 = 100;
	[System.NonSerialized]
	public static int FOOD_SCORE_3 = 200;
	[System.NonSerialized]
	public static int FOOD_SCORE_4 = 400;
	[System.NonSerialized]
	public static int FOOD_SCORE_FEVER = 200;
	
	[System.NonSerialized]
	public static int FEVER_FOOD_MINI_WIDTH = 128;
	[System.NonSerialized]
	public static int FEVER_FOOD_MINI_HEIGHT = 128;
	[System.NonSerialized]
	public static float FEVER_FOOD_BIG_RATE = 1.02f;
	[System.NonSerialized]
	public static int FEVER_FOOD_BIGGEST_COUNT = 30;
	[System.NonSerialized]
	public static int FEVER_CAT_INDEX = 6;
	[System.NonSerialized]
	public static float BGM_FEVER_PITCH = 1.5f;
	
	[System.NonSerialized]
	public static float COIN_FLY_SPEED = 0.1f;
	[System.NonSerialized]
	public static float COIN_CAT_POSX_OFFSET = 550;
	[System.NonSerialized]
	public static Vector2 COIN_TARGET = new Vector2(425,435);
	[System.NonSerialized]
	public static float COIN_DIS_SPEED = 0.4f;
	
	/// <summary>
	/// Leaderboard and ad identifiers are kept per platform as separate Android and iOS strings.
	/// </summary>
	[System.NonSerialized]
	public static string ANDROID_LEADERBOARD_ID = "YOUR_ANDROID_LEADERBOARD_ID";
	[System.NonSerialized]
	public static string IOS_LEADERBOARD_ID = "YOUR_IOS_LEADERBOARD_ID";
	[System.NonSerialized]
	public static string ANDROID_UNITYADS_ID = "YOUR_ANDROID_UNITYADS_GAME_ID";
	[System.NonSerialized]
	public static string IOS_UNITYADS_ID = "YOUR_IOS_UNITYADS_GAME_ID";

	[System.NonSerialized]
	public static float LONG_PRESSED_SECOND = 1;
	
	[System.NonSerialized]
	public static bool isShowNewRecord = false;
	
	[System.NonSerialized]
	public static string SHARE_IMG_FILE_NAME = "Yakizakanyan2.png";
	/// <summary>
	/// MSG2 ends with a newline and an Android label and MSG3 starts with a newline and an iOS
	/// label, so each label lands on its own line of the share text.
	/// </summary>
	[System.NonSerialized]
	public static string SHARE_MSG1 = "WOW!! Get high score ";
	[System.NonSerialized]
	public static string SHARE_MSG2 = " !! #Yakizakanyan2\n[Android]";
	[System.NonSerialized]
	public static string SHARE_MSG3 = "\n[IOS]";
	[System.NonSerialized]
	public static string SHARE_URL_ANDROID = "https://share.example/android";
	[System.NonSerialized]
	public static string SHARE_URL_IOS = "https://share.example/ios";
	[System.NonSerialized]
	public static int intoResultCount = 0;
	
	[System.NonSerialized]
	public static bool IS_AD_TEST = false;
	[System.NonSerialized]
	public static int TEST_COUNT = 0;
	
	/// <summary>
	/// Cat movement states; catMoveState starts at stop and isStop starts true, so the two begin
	/// consistent.
	/// </summary>
	[System.Serializable]
	public enum CatMoveState_ENUM{
		qFast1,
		qFast2,
		qBuffer,
		stop,
	}
	[System.NonSerialized]
	public static CatMoveState_ENUM catMoveState = CatMoveState_ENUM.stop;
	[System.NonSerialized]
	public static bool isStop = true;
}
