/*
 * Builds each part on bare objects, drives FrameRunner by hand and checks the result: list and
 * grid layouts, the language table, the number and food helpers of GlobalFuncs, a button's tap and
 * long press, AnimeCtrlOld's state flags, Fade and QOutLineCtrl. Objects made with new GameObject
 * are registered with FrameRunner at once, and a FrameRunner.Step or Wait lets their scripts start
 * before anything is checked. Only the AnimeCtrlOld test loads a scene, the main one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The parts that the scenes rest on, each on objects of its own.</summary>
public class PartTests : GameTest {
	/// <summary>
	/// Every transform here is a RectTransform, so the cast always holds.
	/// </summary>
	static GameObject Sized(string name, float width, float height) {
		var obj = new GameObject(name);
		((RectTransform)obj.transform).sizeDelta = new Vector2(width, height);
		return obj;
	}

	/// <summary>
	/// The list is given count cells of 100 by 100 in a 640 by 880 group, with the first cell at
	/// (10, -50). The 640 by 300 scroll view starts with both axes on, so a test can see which one
	/// the list turns off. The cell goes through FrameRunner.Prefab, which makes its root a prefab,
	/// so inScene is false for it.
	/// </summary>
	static OnlyCreateListParent List(OnlyCreateListParent.ListType type, Direct_ENUM direct, int count) {
		OnlyCreateListParent list = new GameObject("list").AddComponent<OnlyCreateListParent>();
		list.list_group_obj = Sized("group", 640, 880);
		list.create_unit = FrameRunner.Prefab(Sized("cell", 100, 100));
		list.scroll_rect_obj = Sized("scroll", 640, 300);
		list.scroll_rect_obj.AddComponent<ScrollRect>();
		list.scroll_rect_horizontal = list.scroll_rect_vertical = true;
		list.list_type = type;
		list.list_direct = direct;
		list.list_data_count = count;
		list.init_pos = new Vector2(10, -50);
		return list;
	}

	static Vector3 At(Transform parent, int index) => parent.GetChild(index).localPosition;

	[Fact]
	public void TheListLaysOutItsCellsInLineInEachDirectionAndSizesItsScrollContent() {
		// Each direction comes with the expected step between neighbouring cells, 120 along its
		// axis; the third cell sits two steps from (10, -50), so going down it is at (10, -290).
		var lines = new[] { (Direct_ENUM.down, 0, -120), (Direct_ENUM.up, 0, 120), (Direct_ENUM.right, 120, 0), (Direct_ENUM.left, -120, 0) };
		foreach ((Direct_ENUM direct, int dx, int dy) in lines) {
			OnlyCreateListParent list = List(OnlyCreateListParent.ListType.InLine, direct, 3);
			// One frame lets the list create its cells before they are counted.
			FrameRunner.Step();
			Transform group = list.list_group_obj.transform;
			Assert.Equal(3, group.childCount);
			Assert.Equal((10 + 2 * dx, -50 + 2 * dy), ((int)At(group, 2).x, (int)At(group, 2).y));
		}
		OnlyCreateListParent down = List(OnlyCreateListParent.ListType.InLine, Direct_ENUM.down, 3);
		FrameRunner.Step();
		// The group is sized to its cells: width 10 + 100 = 110, height 50 + 2 × 120 + 100 = 390.
		Assert.Equal((110f, 390f), (((RectTransform)down.list_group_obj.transform).sizeDelta.x, ((RectTransform)down.list_group_obj.transform).sizeDelta.y));
		ScrollRect scroll = down.scroll_rect_obj.GetComponent<ScrollRect>();
		// A list running down scrolls only vertically, though List turned both axes on.
		Assert.Equal((false, true), (scroll.horizontal, scroll.vertical));
	}

	[Fact]
	public void TheGridPutsItsCellsOnPagesAndShowsTheFirstPageOrWithNoSizesFillsRowsAsWideAsTheList() {
		OnlyCreateListParent list = List(OnlyCreateListParent.ListType.Grid, Direct_ENUM.down, 5);
		// Two cells a row and two rows a page make four cells a page, so five cells fill two pages
		// of 4 and 1, and only the first page is active.
		list.one_row_nums = list.one_page_rows = 2;
		list.grid_distance_x = list.grid_distance_y = 10;
		FrameRunner.Step();
		Transform group = list.list_group_obj.transform;
		Assert.Equal(2, group.childCount);
		Assert.Equal((4, 1), (group.GetChild(0).childCount, group.GetChild(1).childCount));
		Assert.False(group.GetChild(1).gameObject.activeSelf);
		// Cell 3 is in column 1 and row 1: x = 10 + 100 + 10 = 120, y = -50 - 100 - 10 = -160.
		Assert.Equal((120f, -160f), (At(group.GetChild(0), 3).x, At(group.GetChild(0), 3).y));
		// The group covers one page: 10 + 2 × 100 + 2 × 10 = 230 across and 50 + 2 × 100 + 2 × 10
		// = 270 down.
		Assert.Equal((230f, 270f), (((RectTransform)group).sizeDelta.x, ((RectTransform)group).sizeDelta.y));

		// With no row or page sizes, the cells go straight into the group in rows 640 wide. After
		// the x offset of 10, six cells of 100 fit, so cell 5 ends the first row at x 510. Cell 6
		// starts the second row at y -150, and two rows give a height of 50 + 2 × 100 = 250.
		OnlyCreateListParent unpaged = List(OnlyCreateListParent.ListType.Grid, Direct_ENUM.down, 8);
		FrameRunner.Step();
		group = unpaged.list_group_obj.transform;
		Assert.Equal((8, 510f, -150f), (group.childCount, At(group, 5).x, At(group, 6).y));
		Assert.Equal(250f, ((RectTransform)group).sizeDelta.y);
	}

	[Fact]
	public void LangDicGivesAKeysTextInTheCurrentLanguageAndNothingButAnErrorForAnUnknownKey() {
		// Constructing LangDic fills the table that the static getLang reads; the default language
		// gives the first text, LANG_TW the second.
		new LangDic();
		Assert.Equal("削除", LangDic.getLang("DELETE"));
		GlobalValues.lang = LangDic.LANG_TW;
		Assert.Equal("刪除", LangDic.getLang("DELETE"));
		// An unknown key yields an empty string and a logged error line, not an exception, which
		// Dispose would fail on.
		Assert.Equal("", LangDic.getLang("NO_SUCH_KEY"));
		Assert.Contains("Error: the 'NO_SUCH_KEY' does not exist", log.ToString());
	}

	[Fact]
	public void FindDataIndexMatchesOnlyNumbersAndToDecimalPlaceRounds() {
		// The same id as a string, a bool, a double and an int: the string and the bool don't
		// match 7, so the double at index 2 is the first hit.
		var datas = new List<Hashtable> { new Hashtable { ["id"] = "7" }, new Hashtable { ["id"] = true }, new Hashtable { ["id"] = 7.0 }, new Hashtable { ["id"] = 7 } };
		Assert.Equal(2, GlobalFuncs.FindDataIndex(datas, "id", 7));
		Assert.Equal(-1, GlobalFuncs.FindDataIndex(datas, "id", 8));
		// A key that no entry has gives -1, just as a value that none match does.
		Assert.Equal(-1, GlobalFuncs.FindDataIndex(datas, "name", 7));
		Assert.Equal(3.14f, GlobalFuncs.ToDecimalPlace(3.14159f, 2));
		// Rounds rather than cuts: 2.6 at zero places gives 3.
		Assert.Equal(3f, GlobalFuncs.ToDecimalPlace(2.6f, 0));
	}

	[Fact]
	public void ReNewFoodDrawsFromTheTierThatTheRightFoodsReachTheTimeFoodAtItsRateAndTheFeverFoodInAFever() {
		// With the time food rate at zero, food 8 can't be drawn, so only the tier sets the range.
		GlobalValues.TIME_FOOD_RATE = 0;
		// Each tier pairs a right-food count with the lowest and highest food expected; at 80
		// right foods, foods 1 to 5.
		var tiers = new[] { (0, 0, 3), (40, 0, 4), (80, 1, 5), (120, 2, 6), (160, 3, 7) };
		foreach ((int rightFoods, int first, int last) in tiers) {
			GlobalValues.rightFoodCount = rightFoods;
			// 300 draws make it all but certain that both ends of the range turn up.
			int[] drawn = Enumerable.Range(0, 300).Select(i => GlobalFuncs.ReNewFood(9)).ToArray();
			Assert.Equal((first, last), (drawn.Min(), drawn.Max()));
		}
		GlobalValues.TIME_FOOD_RATE = 100;
		// At rate 100 the time food 8 always comes; in a fever the fever food, here 6, wins over
		// it.
		Assert.Equal(8, GlobalFuncs.ReNewFood(9));
		GlobalValues.isCatFever = true;
		GlobalValues.feverQuestionNow = 6;
		Assert.Equal(6, GlobalFuncs.ReNewFood(9));
	}

	class CountingButton : BtnCtrlParent {
		public int clicks, longPresses;
		/// <summary>
		/// Long presses are turned on in Awake, so the first Step has to run before the first tap.
		/// </summary>
		public override void Awake() => setAddLongPressFunc(true);
		public override void onBtn() => clicks++;
		public override void longPressFunc() => longPresses++;
	}

	[Fact]
	public void AButtonTellsATapFromALongPress() {
		var obj = new GameObject("button");
		obj.AddComponent<Button>();
		obj.AddComponent<EventTrigger>();
		CountingButton button = obj.AddComponent<CountingButton>();
		FrameRunner.Step();
		FrameRunner.Tap(obj);
		// A tap counts once, and waiting past the long-press time afterwards adds no long press.
		Wait(GlobalValues.LONG_PRESSED_SECOND + 0.1f);
		Assert.Equal((1, 0), (button.clicks, button.longPresses));
		FrameRunner.Hold(obj);
		// Held just short of LONG_PRESSED_SECOND there is no long press yet; 0.2 s later there is
		// one.
		Wait(GlobalValues.LONG_PRESSED_SECOND - 0.1f);
		Assert.Equal(0, button.longPresses);
		Wait(0.2f);
		Assert.Equal(1, button.longPresses);
		// Holding another second doesn't repeat it, and releasing after a long press isn't counted
		// as a click.
		Wait(1);
		FrameRunner.Release(obj);
		Assert.Equal((1, 1), (button.clicks, button.longPresses));
	}

	[Fact]
	public void AnimeCtrlOldFlagsEachStateWhileItPlaysAndItsEndsAskTheNextQuestion() {
		FrameRunner.Load("main");
		Object.Destroy(Find("readyGo"));
		Animator face = new GameObject("oldFace").AddComponent<Animator>(), answer = new GameObject("oldAnswer").AddComponent<Animator>();
		AnimeCtrlOld old = new GameObject("old").AddComponent<AnimeCtrlOld>();
		old.catFaceAnime = face.gameObject;
		old.answerGroup = answer.gameObject;
		FrameRunner.Step();

		// Each stub animator's clip lasts one second, so 1.1 s ends the happy state. The flag
		// drops, the face returns to normal and the pending next question is asked, which gives a
		// new answer list object.
		old.SetCatHappyAnime();
		GlobalValues.isNextQuest = true;
		List<int> asked = GlobalValues.answerNowList;
		FrameRunner.Step();
		Assert.True(GlobalValues.isCatHappy);
		Wait(1.1f);
		Assert.Equal(("normal", false, false), (face.state, GlobalValues.isCatHappy, GlobalValues.isNextQuest));
		Assert.NotSame(asked, GlobalValues.answerNowList);

		old.SetCatAngryAnime();
		old.SetAnswerDropAnime();
		GlobalValues.isNextQuest = true;
		asked = GlobalValues.answerNowList;
		FrameRunner.Step();
		Assert.True(GlobalValues.isCatAngry && GlobalValues.isAnswerDrop);
		Wait(1.1f);
		Assert.Equal(("normal", "normal", false), (face.state, answer.state, GlobalValues.isNextQuest));
		Assert.NotSame(asked, GlobalValues.answerNowList);

		// The fever state lasts six seconds: still on at 5.9 s and over at 6.1 s, when a new
		// question is asked.
		old.SetCatFeverTimeAnime();
		asked = GlobalValues.answerNowList;
		Wait(5.9f);
		Assert.True(GlobalValues.isCatFever);
		Wait(0.2f);
		Assert.Equal(("normal", false), (face.state, GlobalValues.isCatFever));
		Assert.NotSame(asked, GlobalValues.answerNowList);

		// Each Animator has its own placeholder clip, so lengthening the face's clip to 2 s keeps
		// its angry state past 1.1 s, while the answer drop, still 1 s long, has ended.
		face.GetCurrentAnimationClipState(0)[0].clip.length = 2;
		old.SetCatAngryAnime();
		old.SetAnswerDropAnime();
		Wait(1.1f);
		Assert.Equal(("catAngry", "normal"), (face.state, answer.state));
		Wait(1);
		Assert.Equal("normal", face.state);
	}

	[Fact]
	public void AFadeShowsItsObjectAndWithFadeoutHidesItAgain() {
		var obj = new GameObject("faded");
		CanvasGroup group = obj.AddComponent<CanvasGroup>();
		obj.AddComponent<Fade>().fadeout = true;
		// About half faded after 1 s; fully out by 4.1 s with fadeout set.
		Wait(1);
		Assert.InRange(group.alpha, 0.4f, 0.6f);
		Wait(3.1f);
		Assert.Equal(0, group.alpha);
	}

	[Fact]
	public void QOutLineCtrlTurnsAllTheObjectsOutlinesOnAndOff() {
		var obj = new GameObject("outlined");
		// Two outlines sit on one object, so the controller has to switch every one, not only the
		// first that GetComponent finds.
		Outline[] outlines = { obj.AddComponent<Outline>(), obj.AddComponent<Outline>() };
		QOutLineCtrl ctrl = obj.AddComponent<QOutLineCtrl>();
		ctrl.setOutLine(false);
		Assert.All(outlines, outline => Assert.False(outline.enabled));
		ctrl.setOutLine(true);
		Assert.All(outlines, outline => Assert.True(outline.enabled));
	}
}
