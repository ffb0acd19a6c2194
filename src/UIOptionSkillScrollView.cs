/*
 * Wraps a UIListView for the skill list panel. Initialize finds the parent UIOptionSkillList,
 * stores the row count and hooks the view's item and count callbacks before Init(0). Each row asks
 * the panel for its skill through GetSkillDataIndex, so the panel's list must be filled first.
 * OnCurrSelectItem highlights the matching row, and Reset refreshes and clears all highlights.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOptionSkillScrollView : MonoBehaviour
{
	public UIListView ListView;

	private int currSkillTypeIndex;
	private int currSkillItemMaxCnt;
	private UIOptionSkillList optionSkillListPanel;

	List<SKILLDATA> m_ItemList = new List<SKILLDATA>()
	{
		new SKILLDATA(){Index =    0},
		new SKILLDATA(){Index =    1},
		new SKILLDATA(){Index =    3},
		new SKILLDATA(){Index =    4},
		new SKILLDATA(){Index =    5}
	};

	public void Initialize(int _scrollViewItemType, int _scrollViewItemTypeMaxCnt)
	{
		// This must sit directly under the UIOptionSkillList object, or rows are left unfilled.
		this.optionSkillListPanel = this.transform.parent.GetComponent<UIOptionSkillList>();

		if (null != this.ListView)
		{
			this.ListView.Clear();
		}

		this.currSkillTypeIndex = _scrollViewItemType;
		this.currSkillItemMaxCnt = _scrollViewItemTypeMaxCnt;

		this.ListView.OnUpdateItem = OnUpdateItem;
		this.ListView.OnGetItemCount = OnGetItemCount;
		this.ListView.Init(0);
	}

	/// <summary>
	/// 선택된 아이템만 반짝거림
	/// </summary>
	public void OnCurrSelectItem(int index)
	{
		foreach (ListViewItem item in this.ListView.m_listItem)
		{
			var currSkillSlotScript = item.m_GameObject.GetComponent<UISkillItem_New>();
			{
				if(item.m_Index == index)
				{
					currSkillSlotScript.SetOnSelectSkillSpr(true);
				}
				else
				{
					currSkillSlotScript.SetOnSelectSkillSpr(false);
				}
			}
		}
	}

	public void OnUpdateItem(int _index, GameObject _go)
	{
		// Only the four skill detail types fill a row; other detail types leave it untouched.
		switch(this.ListView.E_UI_DetilType)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_BUFF:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:
				var skillItem = _go.GetComponent<UISkillItem_New>();
				{
					if (null != this.optionSkillListPanel)
					{
						skillItem.SetSkillDataType(this.optionSkillListPanel.GetSkillDataIndex(_index), _index, 1);
					}
				}
				break;
		}

	}
	  
	public int OnGetItemCount()
	{
		return this.currSkillItemMaxCnt;
	}

	/// <summary>
	/// 초기화를 진행합니다.
	/// </summary>
	public void Reset()
	{
		this.ListView.Refresh();

		foreach (ListViewItem item in this.ListView.m_listItem)
		{
			var currSkillSlotScript = item.m_GameObject.GetComponent<UISkillItem_New>();
			{
				currSkillSlotScript.SetOnSelectSkillSpr(false);
			}
		}
	}
}
