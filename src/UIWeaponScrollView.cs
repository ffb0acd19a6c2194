/*
 * Feeds a UIListView with weapon skill rows. Initialize finds the UIWeaponSkillList on the parent,
 * clears the list view, stores the row count, and registers OnUpdateItem and OnGetItemCount as its
 * callbacks. For skill detail types, each row's UIWeaponSkillItem gets its row index and the skill
 * index that the parent list returns for that row.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWeaponScrollView : MonoBehaviour
{
    public UIListView ListView;

    int currSkillTypeIndex;
    int currSkillItemMaxCnt;
    UIWeaponSkillList weaponSkillPanel;
    List<SKILLDATA> m_ItemList = new List<SKILLDATA>()
    {
        new SKILLDATA() { Index = 0 },
        new SKILLDATA() { Index = 1 },
        new SKILLDATA() { Index = 3 },
        new SKILLDATA() { Index = 4 },
        new SKILLDATA() { Index = 5 },
    };

    public void Initialize(int scrollViewItemTypeMaxCnt)
    {
        // OnUpdateItem reads weaponSkillPanel, so it is found before the callbacks are registered.
        weaponSkillPanel = transform.parent.GetComponent<UIWeaponSkillList>();

        if (ListView != null)
        {
            ListView.Clear();
        }


        // This count is what OnGetItemCount reports to the list view.
        currSkillItemMaxCnt = scrollViewItemTypeMaxCnt;
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void OnCurrSelectItem(int index)
    {

    }

    public void OnUpdateItem(int index, GameObject go)
    {   
        // Rows of any other detail type are left unchanged.
        switch (ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_BUFF:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:

                var skillData = go.GetComponent<UIWeaponSkillItem>();

                if (null != skillData)
                {
                    skillData.SetWeaponSkillData(index, weaponSkillPanel.GetSkillDataIndex(index));
                }

                break;
        }
    }

    public int OnGetItemCount()
    {
        return currSkillItemMaxCnt;
    }

    public UIWeaponSkillList GetSkillListPanel()
    {
        return weaponSkillPanel;
    }
}
