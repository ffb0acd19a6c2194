/*
 * Drives a skill UIListView for one skill type. Initialize finds the UISkill panel on the parent,
 * clears the list, stores the type and the row count, and hooks the update and count callbacks. In
 * any of the four skill detail types, each row is filled with the data index the parent panel
 * gives for that row. Selection highlighting compares each row's index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain holder for a single index.
/// </summary>
public class SKILLDATA
{
    public int Index { get; set; }
}

public class UISkillScrollView : MonoBehaviour
{
    public UIListView ListView = null;
    /// <summary>
    /// Holds the skill type given to Initialize; -1 until then.
    /// </summary>
    private int currSkillTypeIndex = -1;
    /// <summary>
    /// Row count reported to the list. It is 0 until Initialize runs, so the list starts with no
    /// rows.
    /// </summary>
    private int currSkillItemMaxCnt = 0;

    List<SKILLDATA> m_ItemList = new List<SKILLDATA>()
    {
        new SKILLDATA() { Index = 0 },
        new SKILLDATA() { Index = 1 },
        new SKILLDATA() { Index = 3 },
        new SKILLDATA() { Index = 4 },
        new SKILLDATA() { Index = 5 }
    };

    UISkill skillPanel = null;

    public void Initialize(int scrollViewItemType, int scrollViewItemTypeMaxCnt)
    {
        // UISkill must sit on the direct parent; if it is absent, OnUpdateItem leaves every row
        // unfilled.
        skillPanel = transform.parent.GetComponent<UISkill>();

        if(ListView != null)
        {
            ListView.Clear();
        }

        currSkillTypeIndex = scrollViewItemType;
        currSkillItemMaxCnt = scrollViewItemTypeMaxCnt;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void Reset()
    {
        foreach (ListViewItem go in ListView.m_listItem)
        {
            UISkillItem_New uiItem = go.m_GameObject.GetComponent<UISkillItem_New>();
            uiItem.SetOnSelectSkillSpr(false);
        }

        // Unlike the shop and trade views, Reset here also refreshes the list after clearing the
        // highlights.
        ListView.Refresh();
    }

    public void OnCurrSelectItem(int index)
    {
        // Rows whose m_Index equals index get the selection sprite; all others have it turned off.
        foreach (ListViewItem go in ListView.m_listItem)
        {
            UISkillItem_New uiItem = go.m_GameObject.GetComponent<UISkillItem_New>();

            if (go.m_Index == index)
            {        
                uiItem.SetOnSelectSkillSpr(true);
            }
            else
            {
                uiItem.SetOnSelectSkillSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        switch (ListView.E_UI_DetilType)
        {
            // All four skill detail types fill rows the same way; any other type leaves the row
            // untouched.
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_BUFF:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:
                {
                    UISkillItem_New uiItem = go.GetComponent<UISkillItem_New>();

                    if (null != skillPanel)
                    {
                        // UISkill maps the row index to a skill data index; the last argument is
                        // always 0 here.
                        uiItem.SetSkillDataType(skillPanel.GetSkillDataIndex(index), index, 0);
                    }
                }
                break;
            default:
                break;
        }
    }

    public int OnGetItemCount()
    {
        return currSkillItemMaxCnt;
    }
}
