/*
 * Shows one purchasable item in the shop list. SetData fills the icon, the name with grade, the
 * type, the cost and the grade colors from item data. A click passes the stored item data index
 * and atlas to the scene's UIShop. OnClickShopItem_New also asks the sell panel to start buying
 * right after that selection.
 */
using UnityEngine;

public class UIShopSilverItem : MonoBehaviour
{
    public UISprite USIcon = null;
    public UILabel LBName = null;
    public UILabel LBType = null;
    public UILabel LBCost = null;
    public UISprite SelectShopItemSpr = null;
    public UISprite ItemGradeSpr = null;
    public UISprite ItemGradeSpr_Smoke = null;

    /// <summary>
    /// Position in the list given to SetData; this class only stores it.
    /// </summary>
    private int currShopItemIndex;
    /// <summary>
    /// Item data index sent to UIShop on click; it also keys every lookup in SetData.
    /// </summary>
    private int shopItemIndex;

    private UIAtlas currShopItemAtlas;

    #region public
    /// <summary>
    /// A null atlas clears the entry: name and type are looked up with index -1, the icon is left
    /// unchanged and the grade sprite is hidden. The cost label and grade colors keep their earlier
    /// values.
    /// </summary>
    public void SetData(int index, int itemIndex, UIAtlas atlas)
    {
        currShopItemIndex = index;
        shopItemIndex = itemIndex;

        currShopItemAtlas = atlas;

        if (null != atlas)
        {
            setShopItemName(itemIndex);
            setShopItemSpr(atlas, itemIndex);
            setShopItemTypeLabel(itemIndex);
            setCostShopItemLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex));
            setItemGradeSprColor(UtilitySetting.GetShopItemGradeColor_New(itemIndex, ItemGradeSpr_Smoke));
            // The smoke sprite gets the same grade color as ItemGradeSpr, computed by a second
            // call.
            ItemGradeSpr_Smoke.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, ItemGradeSpr_Smoke);
            setActiveItemGradeSpr(itemIndex);
        }
        else
        {
            setShopItemName(-1);
            setShopItemSpr(null, -1);
            setShopItemTypeLabel(-1);
            setActiveItemGradeSpr(-1);
        }
    }

    public void SetActiveSelectSpr(bool isActive)
    {
    }

    public void OnClickShopItem()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        // UIShop is looked up by name in the active PLAY scene UI on every click, not cached.
        UIShop obj_UiShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();

        if (null != obj_UiShop)
        {
            // Sends the item data index, not the list position currShopItemIndex.
            obj_UiShop.OnCurrSelectShopItem(shopItemIndex, currShopItemAtlas);
        }

    }

    // 신규
    public void OnClickShopItem_New()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        UIShop obj_UiShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();

        if (null != obj_UiShop)
        {
            obj_UiShop.OnCurrSelectShopItem(shopItemIndex, currShopItemAtlas);
        }

        // Looked up again for the buy step. OnClickBuyItem_New runs after the selection call and
        // checks money and inventory space against the sell panel's currSelectShopItemIndex.
        UIShop obj_UiShop2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();

        // 신규
        if (null != obj_UiShop2)
        {
            obj_UiShop2.uiShopSellInfo.OnClickBuyItem_New();
        }
    }

    private void setCostShopItemLabel(int itemCost)
    {
        if (null != LBCost)
        {
            // The n0 format adds group separators and no decimals, so 12500 shows as 12,500 under
            // an English culture.
            UtilitySetting.SET_LABEL(LBCost, string.Format("{0:n0}", itemCost), Color.white);
        }
    }

    private void setShopItemTypeLabel(int itemIndex)
    {
        UtilitySetting.SET_LABEL(LBType, 
            UtilitySetting.GetItemTypeLocalMessage(itemIndex), Color.white);
    }

    private void setShopItemName(int itemIndex)
    {
        if (null != LBName)
        {
            // The label reads as the item name followed by its grade in parentheses.
            UtilitySetting.SET_LABEL_FIXCOLOR(LBName, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex).ToString() + "(" + UtilitySetting.GetItemGradeLocalMessage(itemIndex) + ")");
        }
    }

    private void setShopItemSpr(UIAtlas atlas, int itemIndex)
    {
        if (null == USIcon) { return; }

        if (null != atlas)
        {
            USIcon.atlas = atlas;
            // The sprite name is derived from the item's 2D data number and is looked up in the
            // assigned atlas.
            USIcon.spriteName =
                UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
        }
    }

    private void setActiveItemGradeSpr(int itemIndex)
    {
        if (null != ItemGradeSpr)
        {
            // Shown only for item indexes above 0, so the -1 used for an empty entry hides it.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(itemIndex > 0 ? true : false, ItemGradeSpr.gameObject);
        }
    }

    private void setItemGradeSprColor(Color col)
    {
        if (null != ItemGradeSpr)
        {
            ItemGradeSpr.color = col;
        }
    }

    private void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }
    #endregion
}
