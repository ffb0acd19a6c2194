/*
 * Holds the current avatar's tradable inventory items and the item the player has selected, and
 * forwards that selection to the trade panel. The list keeps only slots below the inventory size
 * that hold an item and are not locked. Initialize must run before Reset, because only initialize
 * creates the list. The register buttons open a confirm popup whose callbacks find the active
 * UITrade through UIController and pass it the selection or call SetActiveCalculater, then clear
 * the selection and the popup.
 */
using UnityEngine;
using System.Collections.Generic;





public class UITradeInven : MonoBehaviour {

    /// <summary>
    /// Each entry pairs an inventory slot index with that slot's item data, in slot order.
    /// </summary>
    public List<tempInvenItemFactor> invenItemList;
    
    public GameObject[] BtnObjs;

    /// <summary>
    /// -1 after reset means no selection; set together with the slot index by SetCurrSelectItem.
    /// </summary>
    public int CurrSelectItemIndex
    {
		get;
		private set;
	}

    public int CurrSelectItemInventorySlotIndex
    {
        get;
        private set;
    }





    public void Initialize()
    {
        initialize();
    }

    /// <summary>
    /// Rebuilds the list from current inventory data, then clears the selection.
    /// </summary>
    public void Reset()
    {
        reLoadInvenItem();
        reset();
    }

    public void SetActivate(bool isActive)
    {
        setActiveBtnObjs(isActive);
        setActivate(isActive);
    }

    public void SetCurrSelectItem(int selectItemIndex, int selectItemInventorySlotIndex)
    {
        CurrSelectItemIndex = selectItemIndex;
        CurrSelectItemInventorySlotIndex = selectItemInventorySlotIndex;
    }

    /// <summary>
    /// A negative index shows a red message instead of the popup; the confirm callback reads the
    /// selection later, so it must stay set until then.
    /// </summary>
    public void OnClickRegister()
    {
        if (CurrSelectItemIndex < 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 선택된 아이템이 없습니다.", Color.red);
        }
        else
        {
            UIController.Instance.SetActiveQAPopup(0, onRegisterItemConfirmCallback, onRegisterItemCancelCallback);
        }
        
    }

    /// <summary>
    /// Opens the same popup without checking for a selected item.
    /// </summary>
    public void OnClickSilverRegister()
    {
        UIController.Instance.SetActiveQAPopup(0, onRegisterSilverItemConfirmCallback, onRegisterSilverItemCancelCallback);
    }

    public int GetCurrInvenItemCnt()
    {
        if (null == invenItemList)
            return 0;

        return invenItemList.Count;
    }

    /// <summary>
    /// Returns null outside 0..Count-1; with 3 items, index 3 gives null.
    /// </summary>
    public tempInvenItemFactor GetItemData(int index)
    {
        if (index < 0)
            return null;

        if (index >= invenItemList.Count)
            return null;

        return invenItemList[index];
    }

    /// <summary>
    /// Locking hides the register buttons, and unlocking shows them.
    /// </summary>
    public void SetLockTradeInven(bool isActive)
    {
        setActiveBtnObjs(!isActive);
    }



    private void initialize()
    {
        if (null == invenItemList)
            invenItemList = new List<tempInvenItemFactor>();

        addListInvenItem();
        reset();
        setActivate(false);
    }

    /// <summary>
    /// Only the first two button entries are toggled.
    /// </summary>
    private void setActiveBtnObjs(bool isActive)
    {
        if (null == BtnObjs)
            return;

        if (null != BtnObjs[0].gameObject)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnObjs[0]);

        if (null != BtnObjs[1].gameObject)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnObjs[1]);
    }

    private void reLoadInvenItem()
    {
        if (null != invenItemList)
            invenItemList.Clear();

        addListInvenItem();
    }

    /// <summary>
    /// Walks the inventory array but ignores slots at or past mInventoryInfoSize, empty slots
    /// (mIndex &lt;= 0) and items the data object reports locked; invenItemList must already exist.
    /// </summary>
    private void addListInvenItem()
    {
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if( i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize )
                continue;

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
                continue;

            tempInvenItemFactor temp = new tempInvenItemFactor();

            temp.invenItemSlotIndex = i;
            temp.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i];

            if (true == S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(temp.invenItemFactor.mIndex))
                continue;

            if (false == invenItemList.Contains(temp))
                invenItemList.Add(temp);
        }
    }


    /// <summary>
    /// Passes the selected index, the slot and the result of Get_EquipIcon_Atals to the trade panel
    /// before reset clears the selection, then closes the popup.
    /// </summary>
    private void onRegisterItemConfirmCallback()
    {
		UITrade temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

        if (null != temp)
        {
            temp.SetRegisterItem(CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, temp.Get_EquipIcon_Atals(CurrSelectItemIndex));
        }
        reset();

		if( null != UIController.Instance )
			UIController.Instance.ClearPopup();
    }

    /// <summary>
    /// Cancelling resets the trade panel as well as this selection.
    /// </summary>
    private void onRegisterItemCancelCallback()
    {
        UITrade temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

        if (null != temp)
        {
            temp.Reset();           
        }
        reset();

		if( null != UIController.Instance )
			UIController.Instance.ClearPopup();
    }

    private void onRegisterSilverItemConfirmCallback()
    {
		UITrade temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

        if (null != temp)
        {
            temp.SetActiveCalculater();           
        }
        reset();

		if( null != UIController.Instance )
			UIController.Instance.ClearPopup();
    }

    private void onRegisterSilverItemCancelCallback()
    {
        reset();

		if( null != UIController.Instance )
			UIController.Instance.ClearPopup();
    }

    private void setActivate( bool isActive )
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive , gameObject );
    }



    private void reset()
    {
        CurrSelectItemIndex = -1;
        CurrSelectItemInventorySlotIndex = -1;
    }
}
