/*
 * Connects a UIListView to this component's callbacks. The list asks OnGetItemCount for its size
 * and calls OnUpdateItem for each row. Initialize has to assign both callbacks before
 * ListView.Init builds the list, and Reset refreshes the list only when ListView is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PARTYDATA
{
    public int Index { get; set; }
}
public class UIPartySearchingScrollView : MonoBehaviour
{
    public UIListView ListView;

    private List<PARTYDATA> m_ItemList = new List<PARTYDATA>() {
        new PARTYDATA{ Index = 0 },
        new PARTYDATA{ Index = 1 },
        new PARTYDATA{ Index = 2 },
        new PARTYDATA{ Index = 3 },
        new PARTYDATA{ Index = 4 },
        new PARTYDATA{ Index = 5 },
        new PARTYDATA{ Index = 6 },
        new PARTYDATA{ Index = 7 },
        new PARTYDATA{ Index = 8 },
        new PARTYDATA{ Index = 9 }
    };


    public void Initialize()
    {
        // The callbacks are assigned before Init so that the first build already sees them.
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init();
    }

    public void Reset()
    {
        if (ListView != null) ListView.Refresh();
    }

    public void OnCurrSelectItem(int index)
    {
        foreach (var item in ListView.m_listItem)
        {
            var listItem = item.m_GameObject.GetComponent<UIPartySearchingItem>();
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // No case, including E_PARTY, changes the row passed in.
        GlobalEnumList.E_UI_DETAIL_TYPE currDetilType = ListView.E_UI_DetilType;
        switch (currDetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_PARTY:
                break;
        }

    }

    public int OnGetItemCount()
    {
        // The count is fixed at 50 and does not depend on the ten entries in m_ItemList.
        return 50;
    }
}
