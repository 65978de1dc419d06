/*
 * Builds the shared message table: the constructor adds each message key to GlobalValues.langDic
 * with one text per language code, TW and JP, and getLang returns the text for the code held in
 * GlobalValues.lang. The constructor must run before any lookup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LangDic
{
	[System.NonSerialized]
	public static string LANG_TW = "TW";
	[System.NonSerialized]
	public static string LANG_JP = "JP";
	
	/// <summary>
	/// Hashtable.Add throws ArgumentException on a key already present, and langDic is static, so a
	/// second construction fails at the first key; only the static table is filled.
	/// </summary>
	public LangDic()
	{
		Hashtable ht;
		
		ht = new Hashtable();
		// Both codes map to an empty string here, so getLang returns "" for this key without
		// logging.
		ht.Add(LANG_TW, "");
		ht.Add(LANG_JP, "");
		GlobalValues.langDic.Add("MSG_CHOOSE0", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "您要選擇[主將]還是[副將]?");
		ht.Add(LANG_JP, "[主将]と[副将]どちらになさいますか？");
		GlobalValues.langDic.Add("MSG_CHOOSE1", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "帳號綁定");
		ht.Add(LANG_JP, "アカウントは必ず縛ります");
		GlobalValues.langDic.Add("MSG_CHOOSE2", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "已成功綁定 Google + 帳號");
		ht.Add(LANG_JP, "すでにみごとに縛ってGoogle を決めます+アカウント");
		GlobalValues.langDic.Add("MSG_CHOOSE3", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "中斷訓練後將無法獲取訓練成果！");
		ht.Add(LANG_JP, "訓練の中断後にトレーニング結果を得ることはありません！");
		GlobalValues.langDic.Add("MSG_CHOOSE4", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "使用道具名稱加速完成訓練？");
		ht.Add(LANG_JP, "小道具は訓練の完了を加速させるの名前使用しますか？");
		GlobalValues.langDic.Add("MSG_CHOOSE5", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "刪除");
		ht.Add(LANG_JP, "削除");
		GlobalValues.langDic.Add("DELETE", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "復元");
		ht.Add(LANG_JP, "復元");
		GlobalValues.langDic.Add("RECOVER", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "輸入的ID只能是數字");
		ht.Add(LANG_JP, "のみ入力されたID番号");
		GlobalValues.langDic.Add("ERR_MUST_NUMBER", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "找不到該ID玩家");
		ht.Add(LANG_JP, "プレイヤーは、 IDを見つける");
		GlobalValues.langDic.Add("ERR_NO_ID", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "訊息");
		ht.Add(LANG_JP, "メッセージ");
		GlobalValues.langDic.Add("MSG_TITLE_MESSAGE", ht);
		
		ht = new Hashtable();
		ht.Add(LANG_TW, "加入好友成功");
		ht.Add(LANG_JP, "成功してお気に入りに追加");
		GlobalValues.langDic.Add("MSG_MESSAGE_ADD_FRIEND", ht);
		
		
	}
	
	public static string getLang(string key)
	{
		string lang = "";
		
		// An unknown language code makes the inner Hashtable return null, which the cast passes
		// through; a missing key logs an error and returns "".
		if(GlobalValues.langDic.Contains(key))
		{
			lang = (string)((Hashtable)GlobalValues.langDic[key])[GlobalValues.lang];
		}
		else
		{
			Debug.LogError("the '"+key+"' does not exist");
		}
		
		return lang;
	}
}
