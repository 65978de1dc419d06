/*
 * Builds a list or grid of UI cells by cloning a template under a group object. Awake measures the
 * template and the group, derives the spacing and, for vertical lists, how many cells fit, then
 * calls createUnitList. That method clones missing cells through createUnits or hides surplus
 * ones, sizes the group to hold every cell, and turns off ScrollRect scrolling on any axis where
 * the content already fits. A grid with both cells per row and rows per page set also puts each
 * page's cells under its own page object, and only the first page stays visible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class OnlyCreateListParent: MyMonoBehaviour {
	[System.Serializable]
	public enum IsScrollRect
	{
		Yes,No
	}
	[System.Serializable]
	public enum ListType
	{
		InLine,Grid
	}
	/// <summary>
	/// Number of cells wanted; createUnitList creates or hides clones to match it.
	/// </summary>
	public int list_data_count;
	public GameObject list_group_obj;
	public GameObject create_unit;
	public ListType list_type;
	public Direct_ENUM list_direct = Direct_ENUM.down;
	public float delta_dis = 20f;
	public float grid_distance_x;
	public float grid_distance_y;
	/// <summary>
	/// Cells per grid row and rows per grid page; zero in either switches createUnits to another
	/// layout rule.
	/// </summary>
	public int one_row_nums;
	public int one_page_rows;
	List<GameObject> page_obj_list;		//存放所有頁面用GameObject,作用為一個GameObject底下可能會有許多cell,如果想方便管理每頁,再開GameObject來進行管理.
	public Vector2 init_pos = new Vector2(0f,0f);
	public IsScrollRect is_scroll_rect = IsScrollRect.No;
	public GameObject scroll_rect_obj;
	public bool scroll_rect_horizontal;
	public bool scroll_rect_vertical;
	/// <summary>
	/// Extra pixels added to the computed content width and height.
	/// </summary>
	public int delta_scroll_rect_width;
	public int delta_scroll_rect_height;
	/// <summary>
	/// Step between successive InLine cells: cell height or width plus delta_dis, set in Awake.
	/// </summary>
	protected float unit_distance;
	protected string server_datas_pool_key= string.Empty;
	float list_width = 640f;
	float list_height = 880f;
	protected List<Hashtable> unit_lists_data;						//存放所有cell需要的資料
	int unit_list_nums = 0;											//由init_pos來決定沒被顯示出來的cell的起始索引
	int unit_list_display_nums = 0;									//自動計算一頁能顯示的cell有幾個
	float unit_width = 0f;
	float unit_height = 0f;
	int display_unit_first_index = 0;								//記錄該頁面裡頭能顯示的第一個cell的索引
	int display_unit_last_index = 0;								//記錄該頁面裡頭能顯示的最後一個cell的索引
	List<GameObject> units;											//管理所有cell的GameObject
	float mod_quant = 0f;

	Vector2 list_group_oPos = new Vector2(0,0);
	// Use this for initialization
	override public void Awake ()
	{
		// Sizes must be read before createUnitList, which uses them for positions and content
		// size.
		RectTransform cell_objRect = create_unit.GetComponent<RectTransform>();
		unit_width = cell_objRect.rect.width;
		unit_height = cell_objRect.rect.height;

		units = new List<GameObject>();
		RectTransform groupRect = list_group_obj.GetComponent<RectTransform>();
		list_width = groupRect.rect.width;
		list_height = groupRect.rect.height;
		list_group_oPos = groupRect.anchoredPosition;
		if(list_direct == Direct_ENUM.down || list_direct == Direct_ENUM.up)
		{
			unit_distance = unit_height+delta_dis;
			// Example: list height 880, init_pos.y -60, cell height 100, delta_dis 20 gives a step
			// of 120 and floor((880-(60-50))/120) = 7 visible cells.
			unit_list_display_nums = Mathf.FloorToInt( (list_height-(Mathf.Abs(init_pos.y) - (1f*unit_height)/2f))/unit_distance);
			display_unit_last_index = unit_list_display_nums-1;
			// Three screens' worth, so 21 for the example above.
			unit_list_nums = unit_list_display_nums*3;
		}
		else if(list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right)
		{
			// Horizontal lists only set the step, leaving the visible counts at zero.
			unit_distance = unit_width+delta_dis;
		}

		if(list_type == ListType.Grid)
		{
			if(one_row_nums != 0 && one_page_rows != 0)
			{
				// This list exists only in paged grid mode, and createUnits and createUnitList
				// touch it only under the same condition.
				page_obj_list = new List<GameObject>();
			}
		}

		createUnitList(list_direct,delta_dis,unit_distance,init_pos,list_width,list_height,create_unit,list_group_obj);
	}

	/**
		@param ListParent.Direct_ENUM list_direction : the direction of ListElemnet.
		@param float delta_dis : the extra space between list elements.
		@param float unit_distance : the distance between list element.
		@param Vector2 init_pos : the init position of list element.
		@param float list_width : the width of element.
		@param float list_height : the height of element.
		@param GameObject list_group_obj : the group GameObject want to place in.
		@param GameObject create_unit : the ojbect want to clone.

		@param delta_scroll_rect_width : the width of extra space.
		@param delta_scroll_rect_height : the height of extra space.

		@breif 計算list_group_obj的width and height能夠提供給ScrollRect做捲動使用
		若要由ScrollRect中的content來計算,遇到一些特殊情況(如:android 手機)會出現例外.cell_height變成0,所以改由計算方式來算.
		打算能適用於所有平台

		<param ref="list_direction">cell排列方向，DOWN,UP,LEFT,RIGHT</param>
		<param ref="list_group_obj">收集cell的GameObject (ex.將cell的parent,parent,放入list_display_group);</param>
	*/
	virtual public void createUnitList(Direct_ENUM list_direct,float delta_dis,float unit_distance,Vector2 init_pos,float list_width,float list_height, GameObject create_unit, GameObject list_group_obj)
	{
		//先判斷是否有被創建過 ex 剛開始為0 表示沒有被創建過 
		int origin_child_nums = list_group_obj.transform.childCount;
		// With 20 items and 18 children, 2 clones are made starting at index 18; with 25 children,
		// indexes 20 to 24 are hidden instead.
		int need_add_nums = list_data_count - origin_child_nums;		

		int cal_row = 0;
		int cal_col = 0;

		int add_index = origin_child_nums;
		//示範 1~20，一開始東西是創建出1~18個，所以要從索引19~20開始做，所以一開始索引要多帶進去(總個數-一開始東西的個數 = 要補創建的東西的個數)
		if(need_add_nums > 0)
		{
			createUnits( add_index, need_add_nums);
		}else{
			for(int i = list_data_count; i < origin_child_nums; i++)
			{
				// Surplus cells are deactivated, not destroyed, so they stay children and still
				// count toward origin_child_nums on the next call.
				units[i].SetActive(false);
			}
		}

		//創建ex移動件數需要的頁面
		if(list_type == ListType.Grid)
		{
			if(one_row_nums != 0 && one_page_rows != 0)
			{
				int page_nums = page_obj_list.Count();
				if( page_nums > 1){
					// Pages from index 1 on are hidden, leaving only the first.
					for(int i = 1; i < page_nums; i++)
					{
						page_obj_list[i].SetActive(false);
					}
				}
			}
		}

		//創建只能以InLine的方式 往上或下排列 因為該模式下面有捲動功能可以使用 所以需要知道panel的寬高
		if(list_type == ListType.InLine)
		{
			if(list_direct == Direct_ENUM.up || list_direct == Direct_ENUM.down)
			{
				cal_col = (int) (unit_width + Mathf.Abs(init_pos.x) + delta_scroll_rect_width);
				// Example: 5 cells 100 high, gap 20, init_pos.y -60 and no extra gives 60+500+80 =
				// 640.
				cal_row = (int) (Mathf.Abs(init_pos.y) + unit_height * list_data_count + delta_dis * (list_data_count-1)+ delta_scroll_rect_height) ;
			}else if(list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right)
			{
				cal_row = (int) (unit_height + Mathf.Abs(init_pos.y) + delta_scroll_rect_height);
				cal_col = (int) (Mathf.Abs(init_pos.x) + unit_width * list_data_count + delta_dis * (list_data_count-1) + delta_scroll_rect_width) ;
			}

		}else if(list_type == ListType.Grid)
		{
			//給定 一行幾個的話
			cal_col = (int) (Mathf.Abs(init_pos.x) + ( grid_distance_x + unit_width ) * one_row_nums + delta_scroll_rect_width );

			// Without rows per page the height covers every row, rounded up: 10 cells at 3 per row
			// makes 4 rows; otherwise it covers one page of rows.
			if(one_page_rows == 0)
			{
				// With no row size set, a row holds the cells that fit in the list's width, as createUnits lays them.
				int l_row_nums = one_row_nums != 0 ? one_row_nums : Mathf.FloorToInt( getListWidth()/unit_width );
				int l_rows= list_data_count/l_row_nums;
				if( (list_data_count%l_row_nums) != 0){
					l_rows += 1;
				}
				cal_row = (int) (Mathf.Abs(init_pos.y) + ( grid_distance_y + unit_height) * l_rows + delta_scroll_rect_height);
			}else{
				cal_row = (int) (Mathf.Abs(init_pos.y) + ( grid_distance_y + unit_height) * one_page_rows + delta_scroll_rect_height);	
			}
		}

		// Runs only when a ScrollRect object is assigned.
		if(scroll_rect_obj)
		{
			//把資料提供給ScrollRect所把持住的資料capsule
			RectTransform groupRect = list_group_obj.GetComponent<RectTransform>();
			groupRect.sizeDelta = new Vector2(cal_col,cal_row);

			//當長度和寬度不夠，不用有捲動效果
			RectTransform scrollrect_trans = scroll_rect_obj.GetComponent<RectTransform>();
			int scrollrect_width = (int)scrollrect_trans.rect.width;
			int scrollrect_height = (int)scrollrect_trans.rect.height;
			// The flags are only cleared here, never set, so the inspector values decide scrolling
			// when content overflows; content 640 high in a 700-high view turns vertical scrolling
			// off.
			if(cal_row <= scrollrect_height)
				scroll_rect_vertical = false;

			if(cal_col <= scrollrect_width)
				scroll_rect_horizontal = false;

			scroll_rect_obj.GetComponent<ScrollRect>().horizontal = scroll_rect_horizontal;
			scroll_rect_obj.GetComponent<ScrollRect>().vertical = scroll_rect_vertical;//設定為可以捲動，去對應捲動畫面中的 OnValueChanged 事件
		}
		
	}

	/**
		2015/4/8
		@param add_index : 從哪個索引開始創建.
		@param create_unit_nums : 生成幾個.
	*/
	virtual public void createUnits(int add_index,int create_unit_nums)
	{
		int l_row_nums = one_row_nums;

		for(int i = 0; i < create_unit_nums; i++)
		{
			GameObject cObj = GameObject.Instantiate(create_unit) as GameObject;
			// Passing false keeps local values, so the localPosition set below is relative to the
			// parent.
			cObj.transform.SetParent(list_group_obj.transform, false);

			units.Add(cObj);

			if(list_type == ListType.Grid)
			{
				if(one_row_nums != 0 && one_page_rows != 0)
				{
					int page_count = one_row_nums*one_page_rows;	//每個頁面有多個筆cell
					// Example: 3 per row by 2 rows gives 6 per page; index 7 lands on page 1, and
					// index 6 opens that page.
					int which_page_idx = Mathf.FloorToInt( 1f*(add_index/page_count) );
					if(add_index%page_count == 0)
					{
						GameObject page_obj = new GameObject();	//創建每頁用GameObject
						page_obj.name = "page_obj";
						page_obj.AddComponent<RectTransform>();							//每個GameObject必要的Component之一
						RectTransform page_objRect = page_obj.GetComponent<RectTransform>();	//GameObject進行定位
						page_objRect.sizeDelta = new Vector2(getListWidth(),getListHeight()); 
						page_obj_list.Add(page_obj);
					}
					page_obj_list[which_page_idx].transform.SetParent(list_group_obj.transform, false);	//將每個頁面放入list_display_group
					units[add_index].transform.SetParent(page_obj_list[which_page_idx].transform, false);		//將cell放入每個頁面用GameObject

				}else if(one_row_nums != 0 && one_page_rows == 0)
				{
				}else if(one_row_nums == 0 && one_page_rows != 0)
				{
					//操作內容
					l_row_nums = Mathf.RoundToInt( create_unit_nums/one_page_rows );
					// Cells per row are chosen so this batch fills one_page_rows rows: 10 cells
					// over 3 rows gives 3 plus 1 for the remainder.
					float remainder = create_unit_nums%one_page_rows;
					if(remainder != 0)
						l_row_nums += 1;
					
				}else if(one_row_nums == 0 && one_page_rows == 0)
				{
					//操作內容
					l_row_nums = Mathf.FloorToInt( getListWidth()/unit_width );
				}
				

				//定位
				int col_count = add_index%l_row_nums;
				// Column is the index modulo cells per row and row the quotient, counted over all
				// cells: with 4 per row, index 9 sits in column 1, row 2, shifted right by cell
				// width plus grid_distance_x per column and down by cell height plus
				// grid_distance_y per row. When neither count is set, cells per row is list width
				// over cell width, e.g. 640/150 gives 4.
				int row_count = Mathf.FloorToInt( 1f * (add_index / l_row_nums) );
				cObj.transform.localPosition =  new Vector3(init_pos.x+grid_distance_x*col_count+unit_width*(col_count),init_pos.y-grid_distance_y*row_count-unit_height*(row_count));
			}else if(list_type == ListType.InLine){
				//創建只能以InLine的方式 往上或下排列 因為該模式下面有捲動功能可以使用 所以需要知道panel的寬高
				if(list_direct == Direct_ENUM.up)
				{
					// Each cell sits add_index steps from init_pos: up adds y, down subtracts y,
					// right adds x, left subtracts x.
					cObj.transform.localPosition =  new Vector3(init_pos.x,init_pos.y+unit_distance*add_index);
				}
				else if(list_direct == Direct_ENUM.down)
				{
					cObj.transform.localPosition =  new Vector3(init_pos.x,init_pos.y-unit_distance*add_index);
				}else if(list_direct == Direct_ENUM.right)
				{
					cObj.transform.localPosition =  new Vector3(init_pos.x+unit_distance*add_index,init_pos.y);
				}
				else if(list_direct == Direct_ENUM.left)
				{
					cObj.transform.localPosition =  new Vector3(init_pos.x-unit_distance*add_index,init_pos.y);
				}
			}
			
			// Gives the next clone the next slot and lets the page check above open a new page at
			// each multiple.
			add_index+=1;

		}
	}

	/// <summary>
	/// Return the group size read in Awake, or 640 by 880 before it runs; subclasses may override
	/// them.
	/// </summary>
	virtual public float getListWidth()
	{
		return list_width;		
	}

	virtual public float getListHeight()
	{
		return list_height;	
	}
}
