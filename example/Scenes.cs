// The game's scenes, built in code: the engine's scene files are not in the project, so each scene that
// the scripts load is made here with the objects, components, tags and field values that the scripts
// look up, the buttons wired as the scene would wire them. The art and sound are blank placeholders
// that have names only.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scenes.Register has to run before FrameRunner.Load, which finds a scene only by its registered
/// name. Inside each builder the order of calls matters, because FrameRunner wakes a scene's
/// objects in the order they were made.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program loads this scene when it is given no argument.
	/// </summary>
	public const string First = "opening";
	/// <summary>
	/// MainScene builds FoodRows rows of FoodsInRow food buttons, 18 in all.
	/// </summary>
	public const int FoodRows = 6, FoodsInRow = 3;

	/// <summary>
	/// Each array holds sprites named by prefix and index; for example, digits holds digit0 to
	/// digit9. The fields are filled once, when the class is first used, so every build of a scene
	/// hands the same Sprite objects to its components.
	/// </summary>
	static readonly Sprite[] food = Sprites("food", 9), body = Sprites("catBody", GlobalValues.FEVER_CAT_INDEX + 5),
		faceNormal = Sprites("faceNormal", 6), faceHappy = Sprites("faceHappy", 6), faceAngry = Sprites("faceAngry", 6),
		bar = Sprites("bar", 6), digits = Sprites("digit", 10);
	/// <summary>
	/// These seven named clips form one array, shared by every AudioPlayer that AudioPlayerObject
	/// makes.
	/// </summary>
	static readonly AudioClip[] clips = new[] { "audioBGMMain", "audioBGMGame", "audioCatHappy", "audioCatAngry",
		"audioFoodChange", "audioClickFood", "audioFeverFoodClick" }.Select(name => new AudioClip { name = name }).ToArray();

	/// <summary>
	/// FrameRunner keeps one builder per name, so registering a name again replaces its builder.
	/// </summary>
	public static void Register() {
		FrameRunner.Register(First, OpeningScene);
		FrameRunner.Register("story", StoryScene);
		FrameRunner.Register("start", StartScene);
		FrameRunner.Register("main", MainScene);
		FrameRunner.Register("result", ResultScene);
	}

	/// <summary>
	/// This scene has no EverySceneNeed, and its audio player is a live scene object, not a prefab.
	/// The title group starts at alpha 0 and is the only entry in animes.
	/// </summary>
	static void OpeningScene() {
		GameObject audioPlayer = AudioPlayerObject();
		Obj("gameInit").AddComponent<GameInit>().audioPlayerObj = audioPlayer;
		GameObject title = Group("title", null, 0);
		title.AddComponent<Image>();
		Obj("opAnime").AddComponent<OpAnimeCtrl>().animes = new[] { title };
	}

	/// <summary>
	/// storyWords is a child of storyBtn, so it shows and hides with it. stopBtn starts inactive,
	/// so FrameRunner.Find and look skip it until it is set active.
	/// </summary>
	static void StoryScene() {
		EverySceneNeed();
		BtnStory story = Img("storyBtn", null).AddComponent<BtnStory>();
		Clicks(story.gameObject, story.onBtn);
		story.words = Img("storyWords", story.gameObject);
		story.stopBtn = Img("stopBtn", null);
		story.stopBtn.SetActive(false);
		// coverPanel starts clear at alpha 0, while fadePanel starts opaque at alpha 1.
		story.panel = Group("coverPanel", null, 0);
		Obj("storyStart").AddComponent<StoryStart>().fadePanel = Group("fadePanel", null, 1);
	}

	/// <summary>
	/// startBtn's Button starts not interactable, so a tap on it calls no listener until
	/// interactable is set. BtnStart.panel and TitleStart.fadePanel both point at the same
	/// fadePanel object.
	/// </summary>
	static void StartScene() {
		EverySceneNeed();
		Img("title", null);
		BtnStart start = Img("startBtn", null).AddComponent<BtnStart>();
		Clicks(start.gameObject, start.onBtn).interactable = false;
		Leaderboard();
		start.panel = Group("fadePanel", null, 1);
		TitleStart title = Obj("titleStart").AddComponent<TitleStart>();
		title.startBtn = start.gameObject;
		title.fadePanel = start.panel;
	}

	/// <summary>MainGameInit comes first: it makes the question list that QuestionCtrl reads in its own Awake.</summary>
	static void MainScene() {
		Obj("mainGameInit").AddComponent<MainGameInit>();
		EverySceneNeed();
		// The manager objects carry the tags they are found by. FoodSprManager gets the nine food
		// sprites.
		Obj("foodSprManager", tag: "FOOD_SPR_MANAGER").AddComponent<FoodSprManager>().food = food;
		CatSprManager cats = Obj("catSprManager", tag: "CAT_SPR_MANAGER").AddComponent<CatSprManager>();
		cats.body = body;
		cats.faceNormal = faceNormal;
		cats.faceHappy = faceHappy;
		cats.faceAngry = faceAngry;
		cats.bar = bar;

		// The first child of each group of rows is the right-most one, the next to leave.
		GameObject webs = Obj("webs");
		// For i = 0 the web sits at WEB_LAST_POS.x + WEB_DISTANCE, and for i = 1 at
		// WEB_LAST_POS.x, so the two are one WEB_DISTANCE apart.
		for (int i = 0; i < 2; i++) {
			Img("web" + i, webs, GlobalValues.WEB_LAST_POS.x + (1 - i) * GlobalValues.WEB_DISTANCE, GlobalValues.WEB_LAST_POS.y).AddComponent<WebGroupMove>();
		}
		GameObject foods = Obj("foods");
		// Row 0 starts at FOOD_LAST_POS.x + 5 × FOOD_DISTANCE and row 5 at FOOD_LAST_POS.x. The
		// rows are one FOOD_DISTANCE apart, all at FOOD_LAST_POS.y.
		for (int row = 0; row < FoodRows; row++) {
			GameObject line = Obj("row" + row, foods, GlobalValues.FOOD_LAST_POS.x + (FoodRows - 1 - row) * GlobalValues.FOOD_DISTANCE, GlobalValues.FOOD_LAST_POS.y);
			line.AddComponent<FoodGroupMove>();
			for (int i = 0; i < FoodsInRow; i++) {
				// Within a row, the three buttons stand at local y 100, 0 and -100.
				GameObject button = Obj("food" + row + "_" + i, line, 0, 100 - 100 * i);
				// Both Button and EventTrigger must be on the object. BtnLongPressMonoParent.init
				// reads both from the object it is given and throws a null reference if either is
				// missing.
				button.AddComponent<Button>();
				button.AddComponent<EventTrigger>();
				button.AddComponent<FoodImgData>();
				button.AddComponent<BtnFood>();
				// Each button's picture is a child Image named with "img" appended, such as
				// food0_0img. Its bump Animator sits on a second child.
				Img(button.name + "img", button);
				Obj(button.name + "bump", button).AddComponent<Animator>();
			}
		}

		// The cat's body, face and bar, and its answer, fever and question groups, all hang under
		// catUpDown, so moving that one object moves them together.
		GameObject cat = Obj("cat", null, GlobalValues.CAT_FIRST_POS.x, GlobalValues.CAT_FIRST_POS.y, "CAT_GROUP");
		GameObject upDown = Obj("catUpDown", cat, tag: "CAT_GROUP_UPDOWN");
		Img("catBody", upDown, tag: "CAT_BODY");
		Img("catFace", upDown, tag: "CAT_FACE");
		Img("catBar", upDown, tag: "CAT_BAR");
		// The answer group shows at alpha 1, while each of its four slots starts hidden at alpha
		// 0.
		GameObject answer = Group("answer", upDown, 1, "FOOD_SPR_ANSWERGROUP");
		for (int i = 0; i < 4; i++) {
			Img("answerFood" + i, Group("answerSlot" + i, answer, 0));
		}
		// The fever group and its feverAnswer start hidden at alpha 0.
		GameObject fever = Group("fever", upDown, 0);
		GameObject feverAnswer = Group("feverAnswer", fever, 0, "FOOD_FEVER_ANSWER");
		feverAnswer.AddComponent<Image>();
		((RectTransform)feverAnswer.transform).sizeDelta = new Vector2(GlobalValues.FEVER_FOOD_MINI_WIDTH, GlobalValues.FEVER_FOOD_MINI_HEIGHT);
		Img("feverFood", fever);
		// Each of the four question slots holds an empty questionMark object and a questionFood
		// Image.
		QuestionCtrl question = Group("question", upDown, 1, "FOOD_SPR_QUESTIONGROUP").AddComponent<QuestionCtrl>();
		for (int i = 0; i < 4; i++) {
			GameObject slot = Group("questionSlot" + i, question.gameObject, 1);
			Obj("questionMark" + i, slot);
			Img("questionFood" + i, slot);
		}
		question.answerObj = answer;
		question.feverObj = fever;
		question.foodGroupsTra = foods.transform;
		// QuestionCtrl and AnimeCtrl get the same foods transform, the parent of the six rows.
		Obj("animeCtrl", tag: "ANIME_CTRL").AddComponent<AnimeCtrl>().foodGroupsTra = foods.transform;

		// Coin i sits at x 40·i, that is 0, 40, 80 and 120, inside a coins group at x
		// -COIN_CAT_POSX_OFFSET. Its Animator and CoinAnimeCtrl go on the coinSpin child, not on
		// the group.
		GameObject coins = Obj("coins", null, -GlobalValues.COIN_CAT_POSX_OFFSET, 100);
		for (int i = 0; i < 4; i++) {
			GameObject coin = Img("coinSpin" + i, Group("coin" + i, coins, 1, x: 40 * i));
			coin.AddComponent<Animator>();
			coin.AddComponent<CoinAnimeCtrl>();
		}
		ScoreCtrl score = Digits("score", null, 6, "SCORE").AddComponent<ScoreCtrl>();
		score.coinGroupTrans = coins.transform;
		score.catGroupTrans = cat.transform;
		GameObject scoreAdd = Obj("scoreAdd", tag: "SCORE_ADD_GROUP");
		scoreAdd.AddComponent<Animator>();
		Digits("scoreAddNumbers", scoreAdd, 4, "SCORE_ADD_NUMBERS");

		// alarm and addTime are made as root objects; only minutes, colon and seconds are children
		// of time.
		TimeCount time = Obj("time", tag: "TIME").AddComponent<TimeCount>();
		time.minutesObj = Digits("minutes", time.gameObject, 1);
		time.colonObj = Img("colon", time.gameObject);
		time.secondsObj = Digits("seconds", time.gameObject, 2);
		time.alarmObj = Obj("alarm");
		time.alarmObj.AddComponent<Animator>();
		time.addTimeObj = Digits("addTime", null, 1);
		time.addTimeObj.AddComponent<Animator>();
		time.addTimeObj.AddComponent<SetAddTimeNumber>();
		time.scoreObj = score.gameObject;

		// The tags run from FEVER_FRONT1 to FEVER_FRONT3, because the loop counts from 1.
		Obj("feverBg", tag: "FEVER_BG").AddComponent<Animator>();
		for (int i = 1; i <= 3; i++) {
			Obj("feverFront" + i, tag: "FEVER_FRONT" + i).AddComponent<Animator>();
		}
		GameObject particle = Obj("feverParticle", tag: "FEVER_PARTICLE");
		particle.AddComponent<ParticleSystem>();
		particle.AddComponent<ParticleCtrl>();
		// The combo counter's three digits sit inside feverCombo, which starts at alpha 0.
		Digits("feverComboCount", Group("feverCombo", null, 0, "FEVER_COMBO_GROUP"), 3, "FEVER_COMBO_COUNT");

		// The speed button has no Button, only an EventTrigger. Hold calls onBtn, release calls
		// upBtn, and tap calls both in that order.
		BtnAddSpeed speed = Img("speedBtn", null).AddComponent<BtnAddSpeed>();
		EventTrigger trigger = speed.gameObject.AddComponent<EventTrigger>();
		trigger.triggers.Add(Entry(EventTriggerType.PointerDown, speed.onBtn));
		trigger.triggers.Add(Entry(EventTriggerType.PointerUp, speed.upBtn));

		GameObject pausePanel = Group("pausePanel", null, 0);
		pausePanel.AddComponent<Fade>();
		pausePanel.SetActive(false);
		BtnAllStop pause = Img("pauseBtn", null).AddComponent<BtnAllStop>();
		// Listeners run in the order they are given. So pause.onBtn runs before the panel is set
		// active, and resume.onBtn runs before it is hidden.
		Clicks(pause.gameObject, pause.onBtn, () => pausePanel.SetActive(true));
		BtnContinue resume = Img("continueBtn", pausePanel).AddComponent<BtnContinue>();
		Clicks(resume.gameObject, resume.onBtn, () => pausePanel.SetActive(false));
		ButtonReGame retry = Img("retryBtn", pausePanel).AddComponent<ButtonReGame>();
		Clicks(retry.gameObject, retry.onBtn);
		ButtonToMenu menu = Img("menuBtn", pausePanel).AddComponent<ButtonToMenu>();
		Clicks(menu.gameObject, menu.onBtn);
		// The chained assignment gives all four buttons the same time object.
		resume.timeObj = pause.timeObj = retry.timeObj = menu.timeObj = time.gameObject;
		// At this point the panel has exactly three children: continueBtn, retryBtn and menuBtn.
		// Each gets its own BtnCancel pointing back at the panel.
		foreach (Transform button in pausePanel.transform.Children()) {
			button.gameObject.AddComponent<BtnCancel>().panel = pausePanel;
		}

		// readyGo gets a Button but no Image. Its words image sits at x -WEB_DIS_POS.x.
		ReadyGo ready = Obj("readyGo").AddComponent<ReadyGo>();
		Clicks(ready.gameObject, ready.onBtn);
		ready.words = Img("readyWords", ready.gameObject, -GlobalValues.WEB_DIS_POS.x);
		ready.timeObj = time.gameObject;
		ready.foods1 = foods;
		ready.foods2 = webs;

		// timeUp starts inactive. fadeOutPanel starts active but clear at alpha 0.
		time.timeUp = Group("timeUp", null, 0);
		time.timeUp.SetActive(false);
		time.fadeOutPanel = Group("fadeOutPanel", null, 0);
	}

	static void ResultScene() {
		EverySceneNeed();
		ResultCtrl result = Obj("resultCtrl").AddComponent<ResultCtrl>();
		// adObj is marked a prefab before UnityAdsObj is added, so the object and that script stay
		// out of the scene; only copies made from it take part.
		result.adObj = FrameRunner.Prefab(Obj("adObj"));
		result.adObj.AddComponent<UnityAdsObj>();
		Digits("score", null, 6).AddComponent<SetScore>();
		Digits("highScore", null, 6).AddComponent<SetHighScore>();
		Digits("foodCount", null, 3).AddComponent<SetFoodCount>();
		SetShowNewRecord newRecord = Obj("newRecordCtrl").AddComponent<SetShowNewRecord>();
		newRecord.newRecordsObj = Img("newRecord", null);
		newRecord.newRecordsObj.SetActive(false);
		RestartGame retry = Img("retryBtn", null).AddComponent<RestartGame>();
		// The retry and title buttons start not interactable, and each carries a BtnTimeCancel.
		Clicks(retry.gameObject, retry.onBtn).interactable = false;
		retry.gameObject.AddComponent<BtnTimeCancel>();
		ReStart title = Img("titleBtn", null).AddComponent<ReStart>();
		Clicks(title.gameObject, title.onBtn).interactable = false;
		title.gameObject.AddComponent<BtnTimeCancel>();
		Leaderboard();
		Obj("resultStart").AddComponent<ResultStart>().fadePanel = Group("fadePanel", null, 1);
	}

	static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

	/// <summary>
	/// The three AudioSources share one object and sit in audioCtrl in the order they were added.
	/// </summary>
	static GameObject AudioPlayerObject() {
		GameObject obj = Obj("audioPlayer");
		AudioPlayer player = obj.AddComponent<AudioPlayer>();
		player.audioCtrl = new[] { obj.AddComponent<AudioSource>(), obj.AddComponent<AudioSource>(), obj.AddComponent<AudioSource>() };
		player.tempPool = clips;
		return obj;
	}

	/// <summary>
	/// Each call makes a fresh audio player and marks it a prefab, so it never wakes itself; only
	/// copies that Instantiate makes from it take part.
	/// </summary>
	static void EverySceneNeed() => Obj("everySceneNeed").AddComponent<EverySceneNeed>().audioPlayerObj = FrameRunner.Prefab(AudioPlayerObject());

	static void Leaderboard() {
		BtnSocial social = Img("rankBtn", null).AddComponent<BtnSocial>();
		Clicks(social.gameObject, social.onBtn);
	}

	/// <summary>
	/// A null parent makes a root. The object is parented before its position is set, with
	/// worldPositionStays false, so x and y are always local to the parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged") {
		var obj = new GameObject(name) { tag = tag };
		obj.transform.SetParent(parent?.transform, false);
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static GameObject Img(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged") {
		GameObject obj = Obj(name, parent, x, y, tag);
		obj.AddComponent<Image>();
		return obj;
	}

	/// <summary>
	/// x comes after tag, so callers pass it by name, as in x: 40 * i. y is always 0.
	/// </summary>
	static GameObject Group(string name, GameObject parent, float alpha, string tag = "Untagged", float x = 0) {
		GameObject obj = Obj(name, parent, x, 0, tag);
		obj.AddComponent<CanvasGroup>().alpha = alpha;
		return obj;
	}

	/// <summary>
	/// The digit children come before NumbersCtrl and all start on digits[0]. NumbersCtrl fills
	/// from the last child and drops what is left over, so with six digits 42 shows as 000042 and
	/// 1234567 as 234567.
	/// </summary>
	static GameObject Digits(string name, GameObject parent, int count, string tag = "Untagged") {
		GameObject obj = Obj(name, parent, tag: tag);
		for (int i = 0; i < count; i++) {
			Img(name + "Digit" + i, obj).GetComponent<Image>().sprite = digits[0];
		}
		obj.AddComponent<NumbersCtrl>().numbers = digits;
		return obj;
	}

	/// <summary>
	/// Listeners are added in argument order. The Button is returned so the caller can set
	/// interactable.
	/// </summary>
	static Button Clicks(GameObject obj, params UnityAction[] calls) {
		Button button = obj.AddComponent<Button>();
		foreach (UnityAction call in calls) {
			button.onClick.AddListener(call);
		}
		return button;
	}

	/// <summary>
	/// The event data is dropped, so a parameterless action can serve a PointerDown or PointerUp
	/// entry.
	/// </summary>
	static EventTrigger.Entry Entry(EventTriggerType id, UnityAction call) {
		var entry = new EventTrigger.Entry { eventID = id };
		entry.callback.AddListener(data => call());
		return entry;
	}

	/// <summary>
	/// This returns a snapshot array, so children added while a loop walks it are not visited.
	/// </summary>
	static Transform[] Children(this Transform transform) => Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToArray();
}
