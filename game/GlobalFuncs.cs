using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GlobalFuncs 
{
	public static int FindDataIndex(List<Hashtable> datas, string data_kind,int find_value)
	{
		int dataIdx=-1;
		for (int i = 0; i < datas.Count; i++)
		{
			object found_value = datas[i][data_kind];
			if( found_value is System.IConvertible && !(found_value is string) && !(found_value is bool) && !(found_value is char) && !(found_value is System.DateTime) && find_value == System.Convert.ToDouble(found_value))
			{
				dataIdx =i;				
				break;
			}
		}

		return dataIdx;
	}

	public static float ToDecimalPlace(float value,int places)
	{
		int pow = (int)Mathf.Pow(10, places);
        return (Mathf.Round(value * pow)) / pow;
	}

	public static void SaveHighScore()
	{
		string id = null;
		#if UNITY_IPHONE
			id = GlobalValues.IOS_LEADERBOARD_ID;
		#elif UNITY_ANDROID
			id = GlobalValues.ANDROID_LEADERBOARD_ID;
		#endif

		if(GlobalValues.score > GlobalValues.highScore)
		{
			GlobalValues.isShowNewRecord = true;
			GlobalValues.highScore = GlobalValues.score;

			if(GlobalValues.highScore > GlobalValues.MAX_SCORE)
				GlobalValues.highScore = GlobalValues.MAX_SCORE;

			if(Social.localUser.authenticated)
				Social.ReportScore(GlobalValues.highScore, id, OnReportScoreResult);

			PlayerPrefs.SetString("high_score",GlobalValues.highScore+"");
			PlayerPrefs.Save();
		}
	}

	public static void NextQuestion(GameObject obj)
	{
		GameObject answerGroupObject=null;
		GameObject questionGroupObject=null;
		int childCount=0;
		GameObject[] tempObjs =GameObject.FindGameObjectsWithTag("FOOD_SPR_ANSWERGROUP");
		if( tempObjs != null && tempObjs.Length != 0 )
		{
			answerGroupObject = tempObjs[0];
			childCount = answerGroupObject.transform.childCount;
		}else{
			Debug.LogError("no FOOD_SPR_ANSWERGROUP tag");
		}
		
		tempObjs =GameObject.FindGameObjectsWithTag("FOOD_SPR_QUESTIONGROUP");
		if( tempObjs != null && tempObjs.Length != 0 ) 
			questionGroupObject = tempObjs[0]; 
		else 
			Debug.LogError("no FOOD_SPR_QUESTIONGROUP tag");


		for(var i =0;i<childCount;i++)
		{
			answerGroupObject.transform.GetChild(i).gameObject.GetComponent<CanvasGroup>().alpha =0;
		}
		//把目前的題目空間初始化
		GlobalValues.answerNowList = new List<int>();

		questionGroupObject.GetComponent<QuestionCtrl>().NewNowQuestion();
	}

	public static void AnswerDis(GameObject obj)
	{
		GameObject answerGroupObject=null;
		int childCount=0;
		GameObject[] tempObjs =GameObject.FindGameObjectsWithTag("FOOD_SPR_ANSWERGROUP");
		if( tempObjs != null && tempObjs.Length != 0 )
		{
			answerGroupObject = tempObjs[0];
			childCount = answerGroupObject.transform.childCount;
		}else{
			Debug.LogError("no FOOD_SPR_ANSWERGROUP tag");
		}
		
		answerGroupObject.GetComponent<CanvasGroup>().alpha =0;
	}

	public static int ReNewFood(int foodAllNums)
	{
		int foodIndex=0;
		if(GlobalValues.isCatFever)
		{
			foodIndex = GlobalValues.feverQuestionNow;
		}else{
			int getRandTimeAnswer = Random.Range(1,101);
			if(getRandTimeAnswer <= GlobalValues.TIME_FOOD_RATE)
			{
				foodIndex = foodAllNums-1;	//加快食物，食物位置會從陣列後取，所以索引是陣列總數量的前一個
			}else{
				int foodRandMax=0;
				int foodRandMin=0;
				int foodlayerLength = GlobalValues.NEWFOOD_LAYER_NUM.Length;
				for(int i=0;i < foodlayerLength;i++)
				{
					if(GlobalValues.rightFoodCount >= GlobalValues.NEWFOOD_LAYER_NUM[i])
					{
						foodRandMax = GlobalValues.NEWFOOD_INIT_COUNT;
						foodRandMax += i;
						foodRandMin=0;
						if(i > 1)
							foodRandMin+= i-1;
					}else{
						break;
					}
				}
				foodIndex = Random.Range(foodRandMin,foodRandMax);
			}
		}
		return foodIndex;
	}

	/**
		@brief 
		bakckground front1 front2 front3 particle
		兩種狀態(正常/fever)
	*/
	public static void SetFeverBgAnime(bool isStart,GameObject obj)
	{
		GameObject bg_obj = null;
		GameObject particle_obj = null;
		GameObject front1_obj = null;
		GameObject front2_obj = null;
		GameObject front3_obj = null;

		Animator bg_Animator=null;
		Animator front1_Animator=null;
		Animator front2_Animator=null;
		Animator front3_Animator=null;

		GameObject[] temp_objs = null;
		if(bg_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_BG");
			if( temp_objs != null && temp_objs.Length != 0 ) bg_obj = temp_objs[0]; else Debug.LogError("no FEVER_BG tag");
		}
		bg_Animator = bg_obj.GetComponent<Animator>();

		if(particle_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_PARTICLE");
			if( temp_objs != null && temp_objs.Length != 0 ) particle_obj = temp_objs[0]; else Debug.LogError("no FEVER_PARTICLE tag");
		}

		if(front1_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_FRONT1");
			if( temp_objs != null && temp_objs.Length != 0 ) front1_obj = temp_objs[0]; else Debug.LogError("no FEVER_FRONT1 tag");

		}
		front1_Animator = front1_obj.GetComponent<Animator>();
		
		if(front2_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_FRONT2");
			if( temp_objs != null && temp_objs.Length != 0 ) front2_obj = temp_objs[0]; else Debug.LogError("no FEVER_FRONT2 tag");
		}
		front2_Animator = front2_obj.GetComponent<Animator>();

		if(front3_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_FRONT3");
			if( temp_objs != null && temp_objs.Length != 0 ) front3_obj = temp_objs[0]; else Debug.LogError("no FEVER_FRONT3 tag");
		}
		front3_Animator = front3_obj.GetComponent<Animator>();

		if(isStart)
		{
			bg_Animator.SetTrigger("start");
			front1_Animator.SetTrigger("start");
			front2_Animator.SetTrigger("start");
			front3_Animator.SetTrigger("start");

			particle_obj.GetComponent<ParticleCtrl>().AnimePlay();
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX,GlobalValues.BGM_FEVER_PITCH);
		}

		else

		{
			bg_Animator.SetTrigger("return");
			front1_Animator.SetTrigger("return");
			front2_Animator.SetTrigger("return");
			front3_Animator.SetTrigger("return");

			particle_obj.GetComponent<ParticleCtrl>().AnimeStop();
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX,1f);
		}
	}
	public static void SetFever(bool isFever,GameObject obj)
	{
		GameObject fever_combo_obj = null;
		GameObject[] temp_objs = null;
		if(fever_combo_obj == null)
		{
			temp_objs =GameObject.FindGameObjectsWithTag("FEVER_COMBO_GROUP");
			if( temp_objs != null && temp_objs.Length != 0 ) fever_combo_obj = temp_objs[0]; else Debug.LogError("no FEVER_COMBO_GROUP tag");
		}

		GlobalValues.isCatFever = isFever;
		if(isFever)
		{
			fever_combo_obj.GetComponent<CanvasGroup>().alpha =1;
		}else{
			fever_combo_obj.GetComponent<CanvasGroup>().alpha =0;
		}
	}

	internal static void OnReportScoreResult(bool success)
	{
	}

}
