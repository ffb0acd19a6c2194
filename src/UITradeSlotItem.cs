/*
 * Displays one trade slot. SetRegisterItem records the item index and atlas, picks a background by
 * item grade and shows the icon; reset clears the record and hides the icon.
 */
using UnityEngine;

public class UITradeSlotItem : MonoBehaviour
{
	public UISprite itemBgSpr;
	public UISprite itemIconSpr;

	private UIAtlas currRegisterItemAtlas;

	public bool isRegisterd
	{
		get; private set;
	}
	
	public int currRegisteredItemIndex
	{
		get; private set;
	}

	public void Initialize()
	{
		initialize();
	}

	/// <summary>
	/// A null atlas, which Get_EquipIcon_Atals returns for unmapped types, leaves isRegisterd true
	/// but hides the icon.
	/// </summary>
	public void SetRegisterItem(int itemIndex, UIAtlas atlas)
	{
		currRegisteredItemIndex = itemIndex;

		currRegisterItemAtlas = atlas;
		isRegisterd = true;

		setItemBGSpr(itemIndex);
		setItemSprite(UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(currRegisteredItemIndex)), currRegisterItemAtlas);
	}

	public void SetUnRegister()
	{
		reset();
	}
	
	public void Reset()
	{
		reset();
	}

	#region Private

	private void initialize()
	{
		// Hiding the icon comes before reset. reset hides the sprite as well, so
		// SetUnRegister and Reset clear the data and leave no old icon visible.
		setItemSprite(string.Empty, null);

		reset();
	}

	private void setItemSprite(string sprName, UIAtlas atlas)
	{
		if(null == itemIconSpr)
		{
			return;
		}

		if(null != atlas)
		{
			itemIconSpr.atlas = atlas;
			itemIconSpr.spriteName = sprName;
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, itemIconSpr.gameObject);
		}
		else
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, itemIconSpr.gameObject);
		}
	}

	private void setItemBGSpr(int itemIndex)
	{
		if(null != itemBgSpr)
		{
			// Grade 3 gives "UI_SLOT_ITEM03"; the fixed 0 yields a two-digit suffix only for
			// grades below 10.
			itemBgSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(itemIndex));
		}
	}

	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	private void reset()
	{
		currRegisteredItemIndex = -1;
		currRegisterItemAtlas = null;
		setItemSprite(string.Empty, null);

		isRegisterd = false;
	}

	#endregion
}
