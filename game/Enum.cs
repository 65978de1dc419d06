/*
 * Enumerations for list directions, object lookup modes and the status and main-menu UI element
 * names.
 */
using UnityEngine;
using System;

[Serializable]
public enum Direct_ENUM
{
	/// <summary>
	/// OnlyCreateListParent reads this to pick the layout axis and its sign.
	/// </summary>
	up,down,left,right
}

[Serializable]
public enum FindObjMethod_ENUM
{
	FIND_TAG,FIND_NAME
}

[Serializable]
public enum StatusPanelTagNames_ENUM
{
	text_statusPanel_playerName,
	imageNumber_statusPanel_playerLv,
	text_statusPanel_playerApNow,
	text_statusPanel_playerApMax,
	text_statusPanel_playerNeedExp,
	text_statusPanel_playerGameMoney,
	text_statusPanel_playerRealMoney
}

[Serializable]
public enum MainMenuPanelTagNames_ENUM
{
	image_mainMenuPanel_btnEvent1,
	image_mainMenuPanel_btnGacha1
}
