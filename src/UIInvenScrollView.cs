using UnityEngine;

/// <summary>
/// Inventory list with one slot per inventory space of the character. In the inventory's pack-up
/// page it shows the list of the UIInven above it; in the trade window, Initialize hands it the
/// trade window's own list. Compare UITradeScrollView and UICharacterEnhanceScrollView.
/// </summary>
public class UIInvenScrollView : MonoBehaviour
{
	public UIListView ListView;
	public UIAtlas[] itemAtlas;

	private UITradeInven tradeInven;
	private UIInven uiInvenPanel;
	private bool isBound;

	/// <summary>
	/// Trade window: rows show tradeInven's items and a tap selects the item for registration.
	/// </summary>
	public void Initialize(UITradeInven inven)
	{
		tradeInven = inven;
		bind();
	}

	public void ReFreshScrollView()
	{
		bind();
		ListView.Refresh();
	}

	/// <summary>
	/// Redraws the rows with no selection or check mark.
	/// </summary>
	public void Reset()
	{
		bind();

		foreach (ListViewItem item in ListView.m_listItem)
		{
			UIInvenItem invenItem = item.m_GameObject.GetComponent<UIInvenItem>();
			invenItem.SetActiveSelectSpr(false);
			invenItem.SetActiveCheckerSpr(false);
		}

		ListView.Refresh();
	}

	public void OnCurrSelectItem(int index)
	{
		foreach (ListViewItem item in ListView.m_listItem)
		{
			item.m_GameObject.GetComponent<UIInvenItem>().SetActiveSelectSpr(item.m_Index == index);
		}
	}

	public void OnCurrCheckerItem(int index, bool isActive)
	{
		foreach (ListViewItem item in ListView.m_listItem)
		{
			if (item.m_Index == index)
			{
				item.m_GameObject.GetComponent<UIInvenItem>().SetActiveCheckerSpr(isActive);
			}
		}
	}

	/// <summary>
	/// Whether the row at index shows its check mark; false if no row has that index.
	/// </summary>
	public bool OnCurrSwitchCheckerItem(int index)
	{
		foreach (ListViewItem item in ListView.m_listItem)
		{
			if (item.m_Index == index)
			{
				return item.m_GameObject.GetComponent<UIInvenItem>().CheckerIcon.gameObject.activeSelf;
			}
		}

		return false;
	}

	public int OnGetItemCount()
	{
		return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;
	}

	/// <summary>
	/// Row index beyond the item count shows an empty slot.
	/// </summary>
	public void OnUpdateItem(int index, GameObject go)
	{
		UIInvenItem invenItem = go.GetComponent<UIInvenItem>();
		if (null == invenItem)
			return;

		int type = (null != tradeInven) ? (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_TRADE_INVEN_PACKUP : (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_INVEN_PACKUP;
		tempInvenItemFactor data = (null != tradeInven) ? tradeInven.GetItemData(index) : ((null != uiInvenPanel) ? uiInvenPanel.GetCurrInvenItemData(index) : null);

		if (null == data)
		{
			invenItem.SetItemData(index, type, -1, -1, -1, null, false, false, false);
		}
		else
		{
			invenItem.SetItemData(index, type, data.invenItemFactor.mIndex, data.invenItemSlotIndex, data.invenItemFactor.mDuplication,
				getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(data.invenItemFactor.mIndex)), false, false, false);
		}
	}

	/// <summary>
	/// The pack-up page never calls Initialize, so the list is wired on first use; without a trade
	/// list the items come from the UIInven this list sits in.
	/// </summary>
	private void bind()
	{
		if (isBound)
			return;

		isBound = true;

		if (null == tradeInven)
		{
			for (Transform t = transform.parent; null != t && null == uiInvenPanel; t = t.parent)
			{
				uiInvenPanel = t.GetComponent<UIInven>();
			}
		}

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
	}

	/// <summary>
	/// Equip types 0 to 2 use atlas 0, type N above that atlas N - 1, as in UITradeScrollView.
	/// </summary>
	private UIAtlas getAtlasDataItemEquipType(int equipInfo)
	{
		return itemAtlas[(equipInfo - 1) <= 0 ? 0 : equipInfo - 1];
	}
}
