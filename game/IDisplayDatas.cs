/*
 * Contract for components that receive, refresh and apply string-array data.
 */
using UnityEngine;

public interface IDisplayDatas
{
	void getData(string[] update_arr);
	void updateNewDatas(string[] update_arr);
	void setAllDatas();
}
