/*
 * Handles a tap on one food button. In the normal round it places the tapped food into the next
 * answer slot and checks it against the question sequence. In fever it counts matches against the
 * single fever food. Awake finds the shared scene objects, by tag when they are not assigned, and
 * must run before any tap, since onBtn reads the sprite table, answer group and score object it
 * fills. Update turns the button on only while the cat is in the question buffer state, its image
 * is still visible and time is left. Progress lives in GlobalValues lists and counters shared with
 * other controls, and tapping the last sprite in the table adds time instead of answering.
 */
using System;

[Serializable]
public class BtnFood : BtnCtrlParent
{
	private UnityEngine.GameObject answerGroupObj;
	
	private UnityEngine.GameObject questionGroupObj;
	
	/// <summary>
	/// Number of answer slots, taken from the answer group's child count; slots are filled from the
	/// last child backwards.
	/// </summary>
	private int answerFoodMax;
	
	public UnityEngine.GameObject foodSprManager;
	
	private UnityEngine.Sprite[] foodSprs;
	
	private UnityEngine.GameObject animeObj;
	
	private UnityEngine.GameObject scoreObj;
	
	public UnityEngine.GameObject feverAObj;
	
	/// <summary>
	/// Set and cleared within one onBtn call; marks a tap on the time food, which is handled after
	/// both mode branches.
	/// </summary>
	private bool isClickTimeFood;
	
	public UnityEngine.GameObject timeObj;
	
	private int answerIndex;
	
	/// <summary>
	/// Set by either mode branch and cleared at the end of the same onBtn call, so the click sound
	/// and bump animation play once per accepted tap.
	/// </summary>
	private bool isPlayClickAnime;
	
	private UnityEngine.GameObject foodImgObj;
	
	private UnityEngine.GameObject foodBumbObj;
	
	private UnityEngine.Animator foodBumbAnime;
	
	public UnityEngine.GameObject comboCountObj;
	
	public override void  Awake ()
	{
		// The first child holds the food image, whose alpha marks the food as still available; the
		// second child plays the bump animation on a tap.
		this.foodImgObj = this.CachedTransform().GetChild(0).gameObject;
		
		this.foodBumbObj = this.CachedTransform().GetChild(1).gameObject;
		this.foodBumbAnime = this.foodBumbObj.GetComponent<UnityEngine.Animator>();
		
		UnityEngine.GameObject[] objArray = null;
		if (this.foodSprManager == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("FOOD_SPR_MANAGER");
			if (objArray != null && objArray.Length != 0)
			{
				this.foodSprManager = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no FOOD_SPR_MANAGER tag");
			}
		}
		// The tagged or assigned object must carry FoodSprManager, since its food table is read
		// here; the table's last entry is the time food.
		this.foodSprs = this.foodSprManager.GetComponent<FoodSprManager>().food;
		
		objArray = UnityEngine.GameObject.FindGameObjectsWithTag("FOOD_SPR_ANSWERGROUP");
		if (objArray != null && objArray.Length != 0)
		{
			this.answerGroupObj = objArray[0];
			this.answerFoodMax = this.answerGroupObj.transform.childCount;
		}
		else
		{
			UnityEngine.Debug.LogError("no FOOD_SPR_ANSWERGROUP tag");
		}
		objArray = UnityEngine.GameObject.FindGameObjectsWithTag("FOOD_SPR_QUESTIONGROUP");
		if (objArray != null && objArray.Length != 0)
		{
			this.questionGroupObj = objArray[0];
		}
		else
		{
			UnityEngine.Debug.LogError("no FFOOD_SPR_QUESTIONGROUP tag");
		}
		// set other tag object
		if (this.animeObj == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("ANIME_CTRL");
			if (objArray != null && objArray.Length != 0)
			{
				this.animeObj = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no ANIME_CTRL tag");
			}
		}
		if (this.feverAObj == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("FOOD_FEVER_ANSWER");
			if (objArray != null && objArray.Length != 0)
			{
				this.feverAObj = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no FOOD_FEVER_ANSWER tag");
			}
		}
		if (this.scoreObj == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("SCORE");
			if (objArray != null && objArray.Length != 0)
			{
				this.scoreObj = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no SCORE tag");
			}
		}
		if (this.timeObj == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("TIME");
			if (objArray != null && objArray.Length != 0)
			{
				this.timeObj = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no TIME tag");
			}
		}
		if (this.comboCountObj == null)
		{
			objArray = UnityEngine.GameObject.FindGameObjectsWithTag("FEVER_COMBO_COUNT");
			if (objArray != null && objArray.Length != 0)
			{
				this.comboCountObj = objArray[0];
			}
			else
			{
				UnityEngine.Debug.LogError("no FEVER_COMBO_COUNT tag");
			}
		}
	}
	
	public override void  Update ()
	{
		// In the question buffer with time left but the image already hidden, neither branch runs,
		// so a tapped food stays disabled while its alpha is zero.
		if (GlobalValues.catMoveState == GlobalValues.CatMoveState_ENUM.qBuffer)
		{
			if (this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color.a != 0 && !GlobalValues.isTimeUp)
			{
				this.CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable=true;
				this.CachedGameObject().GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=true;
				return;
			}
		}
		if (GlobalValues.catMoveState != GlobalValues.CatMoveState_ENUM.qBuffer || GlobalValues.isTimeUp)
		{
			this.CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable=false;
			this.CachedGameObject().GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
		}
	}
	
	public override void  onBtn ()
	{
		// Index of the sprite this button shows; it is compared with the question list, the fever
		// food and the last sprite index.
		this.answerIndex = this.CachedGameObject().GetComponent<FoodImgData>().foodSprIndex;
		
		int answeredCount;
		// Taps outside the question buffer state reach neither branch, so nothing is recorded, no
		// time is added and no sound plays.
		if (GlobalValues.catMoveState == GlobalValues.CatMoveState_ENUM.qBuffer && !GlobalValues.isCatFever)
		{
			this.foodImgObj = this.CachedTransform().GetChild(0).gameObject;
			var imgColor = this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color;
			imgColor.a = 0;
			this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color = imgColor;
			this.CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable=false;
			this.CachedGameObject().GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
			
			//click animation
			this.isPlayClickAnime = true;
			
			// Answers recorded before this tap; it picks the slot and later tells whether this tap
			// completes the question.
			answeredCount = GlobalValues.answerNowList.Count;
			
			// The time food never enters the answer list, so it uses up no slot.
			if (this.answerIndex == this.foodSprs.Length - 1)
			{
				//点击时间回数变更
				this.isClickTimeFood = true;
			}
			else if (answeredCount < GlobalValues.questionNowList.Count)
			{
				//点击到的食物设置为答案
				var answerplaceObj = this.answerGroupObj.transform.GetChild(this.answerFoodMax - answeredCount - 1);
				// Slots fill from the end: with four slots, the first answer goes to child 3 and
				// the second to child 2.
				answerplaceObj.gameObject.GetComponent<UnityEngine.CanvasGroup>().alpha = 1;
				
				//点击到的食物设置为答案
				var answerObj = answerplaceObj.GetChild(0).gameObject;
				answerObj.GetComponent<UnityEngine.UI.Image>().sprite = this.foodSprs[this.answerIndex];
				
				// Wrong answers are added too, so every tap takes the next position and is
				// compared with the question food at that same position.
				GlobalValues.answerNowList.Add(this.answerIndex);
				
				var idx = GlobalValues.answerNowList.Count - 1;
				if (this.answerIndex == GlobalValues.questionNowList[idx])
				{
					// Question markers use the same reversed order: with four slots and idx 0,
					// this marker is child 3 and the next one is child 2.
					var questionPosIdx = this.answerFoodMax - idx - 1;
					
					var nextquestionPosIdx = questionPosIdx - 1;
					UnityEngine.GameObject nextQObj = null;
					var questTrans = this.questionGroupObj.transform;
					// At the first slot there is no earlier marker to reveal.
					if (nextquestionPosIdx >= 0)
					{
						nextQObj = questTrans.GetChild(nextquestionPosIdx).transform.GetChild(0).gameObject;
						nextQObj.SetActive(true);
					}
					// set empty and index
					
					nextQObj = questTrans.GetChild(questionPosIdx).transform.GetChild(0).gameObject;
					nextQObj.SetActive(false);
					
					// True when this correct tap fills the last position, such as the third answer
					// of a three-food question; only this tap's match is checked here.
					if (answeredCount == GlobalValues.questionNowList.Count - 1)
					{
						GlobalValues.continueRightFoodCount += GlobalValues.questionNowList.Count;
						// TEST_COUNT is added on top of the question length to the right, fever
						// and total counters, but not to the streak counter above.
						GlobalValues.rightFoodCount += GlobalValues.questionNowList.Count + GlobalValues.TEST_COUNT;
						GlobalValues.feverFoodCount += GlobalValues.questionNowList.Count + GlobalValues.TEST_COUNT;
						GlobalValues.allFoodCount += GlobalValues.questionNowList.Count + GlobalValues.TEST_COUNT;
						
						// Reaching or stepping over a multiple raises the cat speed, as the count
						// rises by several foods at a time.
						if (GlobalValues.rightFoodCount / GlobalValues.FOOD_ADD_CAT_SPEED_COUNT > (GlobalValues.rightFoodCount - GlobalValues.questionNowList.Count - GlobalValues.TEST_COUNT) / GlobalValues.FOOD_ADD_CAT_SPEED_COUNT)
						{
							// For example, with a multiple of 10 and a count going from 8 to 11,
							// 11/10 = 1 exceeds 8/10 = 0, so the flag is set once.
							GlobalValues.isAddCatSpeed = true;
						}
						//show fever
						if (GlobalValues.feverFoodCount >= GlobalValues.FEVER_TIME_COUNT)
						{
							// Reaching the fever threshold clears the fever and streak counters
							// and the combo display before fever starts, so the next fever needs a
							// full count again.
							GlobalValues.feverFoodCount = 0;
							GlobalValues.continueRightFoodCount = 0;
							this.comboCountObj.GetComponent<NumbersCtrl>().setNumber(0);
							GlobalFuncs.SetFever(true, this.CachedGameObject());
							GlobalFuncs.SetFeverBgAnime(true, this.CachedGameObject());
							
							GlobalValues.isReadyFever = false;
						}
						GlobalValues.isCatHappy = true;
						
						// Only questions of two to four foods score; other lengths complete
						// without points.
						if (GlobalValues.questionNowList.Count == 2)
						{
							this.scoreObj.GetComponent<ScoreCtrl>().addScore(GlobalValues.FOOD_SCORE_2);
						}
						else if (GlobalValues.questionNowList.Count == 3)
						{
							this.scoreObj.GetComponent<ScoreCtrl>().addScore(GlobalValues.FOOD_SCORE_3);
						}
						else if (GlobalValues.questionNowList.Count == 4)
						{
							this.scoreObj.GetComponent<ScoreCtrl>().addScore(GlobalValues.FOOD_SCORE_4);
						}
					}
				}
				else
				{
					// 点击错误
					var wrongColor = this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color;
					wrongColor.a = 0;
					this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color = wrongColor;
					// A wrong tap breaks the streak; the cat turns angry only if it is not already
					// happy.
					GlobalValues.continueRightFoodCount = 0;
					if (!GlobalValues.isCatHappy)
					{
						GlobalValues.isCatAngry = true;
					}
				}
			}
		}
		//fever
		else if (GlobalValues.isCatFever && GlobalValues.catMoveState == GlobalValues.CatMoveState_ENUM.qBuffer)
		{
			//click animation
			this.isPlayClickAnime = true;
			
			// In fever each food can be tapped once; a hit on the current fever food adds one to
			// the total and the combo, which TimeCount scores when time runs out.
			var feverColor = this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color;
			feverColor.a = 0;
			this.foodImgObj.GetComponent<UnityEngine.UI.Image>().color = feverColor;
			this.CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable=false;
			this.CachedGameObject().GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
			
			if (this.answerIndex == this.foodSprs.Length - 1)
			{
				//点击时间回数变更
				this.isClickTimeFood = true;
			}
			else if (this.answerIndex == GlobalValues.feverQuestionNow)
			{
				GlobalValues.allFoodCount++;
				
				GlobalValues.feverCombo++;
				
				this.comboCountObj.GetComponent<NumbersCtrl>().setNumber(GlobalValues.feverCombo);
				
				GlobalValues.feverBigTime++;
				// The fever answer image grows only for the first FEVER_FOOD_BIGGEST_COUNT hits.
				// It scales from its current truncated size, so growth compounds: with a rate of
				// 2, a width of 100 becomes 200, then 400.
				if (GlobalValues.feverBigTime <= GlobalValues.FEVER_FOOD_BIGGEST_COUNT)
				{
					this.feverAObj.GetComponent<UnityEngine.UI.Image>().sprite = this.foodSprs[GlobalValues.feverQuestionNow];
					this.feverAObj.GetComponent<UnityEngine.CanvasGroup>().alpha=1;
					
					var tempX = (int) this.feverAObj.GetComponent<UnityEngine.RectTransform>().rect.width;
					var tempY = (int) this.feverAObj.GetComponent<UnityEngine.RectTransform>().rect.height;
					var feverRect = this.feverAObj.GetComponent<UnityEngine.RectTransform>();
					feverRect.sizeDelta = new UnityEngine.Vector2(tempX * GlobalValues.FEVER_FOOD_BIG_RATE,tempY * GlobalValues.FEVER_FOOD_BIG_RATE);
				}
			}
		}
		// Shared by both modes: the time food disables itself, stops blinking and adds
		// TIME_FOOD_ADD seconds through deltaTime, which also restarts the countdown.
		if (this.isClickTimeFood)
		{
			this.isClickTimeFood = false;
			this.CachedGameObject().GetComponent<UnityEngine.UI.Button>().interactable=false;
			this.CachedGameObject().GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
			this.CachedGameObject().GetComponent<FoodImgData>().setBlink(false);
			this.timeObj.GetComponent<TimeCount>().deltaTime(GlobalValues.TIME_FOOD_ADD);
		}
		if (this.isPlayClickAnime)
		{
			// The fever-ready state picks the alternate click sound.
			if (!GlobalValues.isReadyFever)
			{
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND2_INDEX, "audioClickFood", false);
			}
			else
			{
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND2_INDEX, "audioFeverFoodClick", false);
			}
			this.isPlayClickAnime = false;
			this.clickAnime();
		}
	}
	
	public virtual void  clickAnime ()
	{
		// Fires the bump animation on the second child found in Awake.
		this.foodBumbAnime.SetTrigger("start");
	}
}
