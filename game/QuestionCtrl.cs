/*
 * Drives the question panel. Awake finds the sprite managers and cat images by tag when they are
 * not set, shows a random normal cat and builds the first question. NewNowQuestion has two modes,
 * chosen by GlobalValues.isCatFever. In normal mode it shows the question and answer panels, takes
 * a question list from the highest difficulty layer reached, fills the slots and hides unused
 * ones. In fever mode it shows the fever panel, picks a fever cat by layer, and switches every
 * food button under foodGroupsTra to one fever food.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionCtrl : MyMonoBehaviour {
	
	public GameObject foodSprManager;
	public GameObject catSprManager;

	private Sprite[] body;
	
	private Sprite[] faceNormal;
	private Sprite[] faceHappy;
	private Sprite[] faceAngry;
	private Sprite[] bar;
	
	public GameObject catBody;
	public GameObject catFace;
	public GameObject catBar;

	public GameObject answerObj;

	public GameObject feverObj;
	public GameObject feverImg;
	private Sprite[] foodSprs;
	
	private int questionFoodMax;
	public Transform foodGroupsTra;
	
	public override void Awake () {

		//feverImg
		feverImg = feverObj.transform.GetChild (1).gameObject;


		//foodSprManager
		GameObject[] gameObjs;
		
		if (foodSprManager == null) {
			gameObjs = GameObject.FindGameObjectsWithTag ("FOOD_SPR_MANAGER");
			if (gameObjs != null && gameObjs.Length != 0) {
				foodSprManager = gameObjs [0];
			} else
				Debug.LogError ("no FOOD_SPR_MANAGER tag");
		}
		foodSprs = foodSprManager.GetComponent<FoodSprManager> ().food;

		
		//catSprManager
		if (catSprManager == null) {
			gameObjs = GameObject.FindGameObjectsWithTag ("CAT_SPR_MANAGER");
			if (gameObjs != null && gameObjs.Length != 0) {
				catSprManager = gameObjs [0];
			} else
				Debug.LogError ("no CAT_SPR_MANAGER tag");
		}
		
		body = catSprManager.GetComponent<CatSprManager> ().body;
		
		faceNormal = catSprManager.GetComponent<CatSprManager> ().faceNormal;
		faceHappy = catSprManager.GetComponent<CatSprManager> ().faceHappy;
		faceAngry = catSprManager.GetComponent<CatSprManager> ().faceAngry;
		
		bar = catSprManager.GetComponent<CatSprManager> ().bar;
		
		if (catBody == null) {
			gameObjs = GameObject.FindGameObjectsWithTag ("CAT_BODY");
			if (gameObjs != null && gameObjs.Length != 0) {
				catBody = gameObjs [0];
			} else
				Debug.LogError ("no CAT_BODY tag");
		}
		
		if (catFace == null) {
			gameObjs = GameObject.FindGameObjectsWithTag ("CAT_FACE");
			if (gameObjs != null && gameObjs.Length != 0) {
				catFace = gameObjs [0];
			} else
				Debug.LogError ("no CAT_FACE tag");
		}
		
		if (catBar == null) {
			gameObjs = GameObject.FindGameObjectsWithTag ("CAT_BAR");
			if (gameObjs != null && gameObjs.Length != 0) {
				catBar = gameObjs [0];
			} else
				Debug.LogError ("no CAT_BAR tag");
		}

	
		// Each child of this object is one question slot, so the child count caps how many foods a
		// question can show.
		questionFoodMax = CachedTransform().childCount;


		// Integer Random.Range excludes its max, so normal cats use body indices 0 to
		// FEVER_CAT_INDEX - 1, and higher indices are fever cats.
		int randNum = Random.Range(0, GlobalValues.FEVER_CAT_INDEX);
		GlobalValues.nowCatIndex = randNum;
		
		catBody.GetComponent<Image> ().sprite = body [randNum];
		
		catFace.GetComponent<Image> ().sprite = faceNormal [0];

		NewNowQuestion ();
		
	}

	public virtual void NewNowQuestion(){

		
		
		int randNum = 0;

		if (!GlobalValues.isCatFever) {

			// isReadyFever is cleared in normal mode and set in fever mode only after the fever
			// display is built.
			GlobalValues.isReadyFever = false;
			transform.GetComponent<CanvasGroup> ().alpha = 1f;
			answerObj.GetComponent<CanvasGroup>().alpha = 1f;
			feverObj.GetComponent<CanvasGroup>().alpha = 0f;

			
			int layerCount = GlobalValues.NEWFOOD_LAYER_NUM.Length;
			// Layers are checked in order, and the loop stops at the first threshold
			// rightFoodCount has not reached. The pick from the last layer reached wins. For
			// example, with thresholds {0, 10, 20} and a count of 15, layers 0 and 1 both pick a
			// list and layer 1's stays. If no layer is reached, the previous questionNowList is
			// kept.
			for (int i = 0; i < layerCount; i++) {
				if (GlobalValues.rightFoodCount >= GlobalValues.NEWFOOD_LAYER_NUM [i]) {
					
					// The list index is drawn from NEWFOOD_LAYER_INDEX_BASE[i] up to, but not
					// including, NEWFOOD_LAYER_INDEX[i].
					int questionListIndex = Random.Range (GlobalValues.NEWFOOD_LAYER_INDEX_BASE[i], GlobalValues.NEWFOOD_LAYER_INDEX[i]);
					
					GlobalValues.questionNowList =  GlobalValues.questionList [questionListIndex];

					
				} else {
					break;
				}
			}
			
			
			
			int questionNowNum = GlobalValues.questionNowList.Count;
			
			for (int i = 0; i < questionFoodMax; i++) {
				
				
				// Slots are filled from the last child backward, so item i goes in child
				// questionFoodMax - 1 - i. Within a slot, child 0 is the outline and child 1 is
				// the food image.
				Transform modelImg = CachedTransform().GetChild (questionFoodMax - 1 - i);
				
				GameObject modelImgObj = modelImg.gameObject;
				GameObject foodObj = modelImg.GetChild (1).gameObject;
				GameObject outLineObj = modelImg.GetChild (0).gameObject;
				
				// Slots beyond the list length are hidden with alpha 0.
				if (i < questionNowNum) {
					int foodIndex = GlobalValues.questionNowList[i];
					modelImgObj.GetComponent<CanvasGroup> ().alpha = 1f;
					foodObj.GetComponent<Image>().sprite = foodSprs [foodIndex];
				} else {
					modelImgObj.GetComponent<CanvasGroup> ().alpha = 0f;
				}
				
				
				
				// Only the slot for the first item, which is the last child, gets its outline
				// turned on.
				if (i == 0) {
					outLineObj.SetActive (true);
				} else {
					outLineObj.SetActive (false);
				}
				
			}
			
			
			
			// Each normal question picks a new normal cat and resets its face and bar to index 0.
			randNum = Random.Range(0, GlobalValues.FEVER_CAT_INDEX);
			GlobalValues.nowCatIndex = randNum;
			
			catBody.GetComponent<Image> ().sprite = body [randNum];
			
			catFace.GetComponent<Image> ().sprite = faceNormal [0];
			
			catBar.GetComponent<Image>().sprite = bar[0];
			
		}else if(GlobalValues.isCatFever){
			
			
			int layerCount = GlobalValues.NEWFOOD_LAYER_NUM.Length;
			for (int i = 0; i < layerCount; i++) {
				// The fever cat index is FEVER_CAT_INDEX plus the highest layer reached, so
				// reaching layers 0 and 1 gives FEVER_CAT_INDEX + 1.
				if (GlobalValues.rightFoodCount >= GlobalValues.NEWFOOD_LAYER_NUM [i]) {
					
					randNum = GlobalValues.FEVER_CAT_INDEX;
					randNum += i;

					
				} else {
					break;
				}
			}
			
			GlobalValues.nowCatIndex = randNum;
			
			catBody.GetComponent<Image> ().sprite = body [randNum];
			
			// Face and bar use the fever offset plus 1, because index 0 is the one normal mode
			// uses.
			catFace.GetComponent<Image> ().sprite = faceNormal [randNum - GlobalValues.FEVER_CAT_INDEX + 1];
			
			catBar.GetComponent<Image>().sprite = bar[randNum - GlobalValues.FEVER_CAT_INDEX + 1];


			GlobalValues.isReadyFever = true;
			transform.GetComponent<CanvasGroup> ().alpha = 0f;
			answerObj.GetComponent<CanvasGroup>().alpha = 0f;
			feverObj.GetComponent<CanvasGroup>().alpha = 1f;


			// Cat index 6 to 10 maps to food index 3 to 7. Any other value leaves feverQuestionNow
			// as it was.
			if (randNum == 6) {
				GlobalValues.feverQuestionNow = 3;
			} else if (randNum == 7) {
				GlobalValues.feverQuestionNow = 4;
			} else if (randNum == 8) {
				GlobalValues.feverQuestionNow = 5;
			} else if (randNum == 9) {
				GlobalValues.feverQuestionNow = 6;
			} else if (randNum == 10) {
				GlobalValues.feverQuestionNow = 7;
			} 
			
			feverImg.GetComponent<Image> ().sprite = foodSprs [GlobalValues.feverQuestionNow];
			
			
			
			//add foodobjs
			
			int ansColumn = foodGroupsTra.GetChild(0).childCount;
			int ansline = foodGroupsTra.childCount;

			// The change sound plays once before the grid is updated.
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND2_INDEX, "audioFoodChange", false);
			for (int column = 0; column < ansColumn; column++) {
				for(int line = 0; line < ansline; line++){
					// Rows are the children of foodGroupsTra and columns are read from the first
					// row only. Each button gets its click animation and the fever food, and
					// changeFoodImg also re-enables it.
					foodGroupsTra.GetChild(line).GetChild(column).gameObject.GetComponent<BtnFood>().clickAnime();
					foodGroupsTra.GetChild(line).GetChild(column).gameObject.GetComponent<FoodImgData>().changeFoodImg(GlobalValues.feverQuestionNow);

				}

			}
		}
		


		
	}




}
