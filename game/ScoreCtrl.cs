using System;

[Serializable]
public class ScoreCtrl : MyMonoBehaviour
{
	public UnityEngine.Transform coinGroupTrans;
	public UnityEngine.Transform catGroupTrans;
	
	public override void  Awake ()
	{
		this.CachedGameObject().GetComponent<NumbersCtrl>().setNumber(0);
		GlobalValues.score = 0;
	}
	
	/// <summary>
	/// Adds to the running score and saves the high score on every call. It shows one coin for each
	/// full 100 points of this addition; for example, 250 shows 2 coins.
	/// </summary>
	public virtual void  addScore (int score)
	{
		GlobalValues.addScore = score;
		GlobalValues.score += score;
		
		GlobalFuncs.SaveHighScore();
		
		GlobalValues.showCoin = score / 100;
		
		var catX = this.catGroupTrans.localPosition.x;
		// coin set alpha
		var childCount = this.coinGroupTrans.childCount;
		for (var i = 0; i < childCount; i++)
		{
			var child = this.coinGroupTrans.GetChild(i);
			if (i < GlobalValues.showCoin)
			{
				child.GetComponent<UnityEngine.CanvasGroup>().alpha = 1.0f;
			}
			else
			{
				child.GetComponent<UnityEngine.CanvasGroup>().alpha = 0;
			}
			var childPos = child.localPosition;
			// Adds the cat's x plus the offset to each coin's x. CoinAnimeCtrl puts each coin back at
			// its start after its flight, so the coins keep their own spacing beside the cat.
			childPos.x = child.localPosition.x + (catX+GlobalValues.COIN_CAT_POSX_OFFSET);
			child.localPosition = childPos;
			child.GetChild(0).gameObject.GetComponent<CoinAnimeCtrl>().setRotate();
		}
		
		this.CachedGameObject().GetComponent<NumbersCtrl>().setNumber(GlobalValues.score);
	}
}
