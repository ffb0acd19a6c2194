/*
 * Shows the current avatar's secondary weapon icon, and on click sends an equip-to-inventory
 * request. reset reads mWeaponInfo.mIndex: 0 or below hides the icon, otherwise the icon is set
 * from weaponAtlas and shown. The public Reset first resets the in-game skill buttons, then
 * refreshes the icon.
 */
using UnityEngine;

public class UISecondaryWeaponSet : MonoBehaviour
{
    public UISprite itemIconSpr;
    public UIAtlas weaponAtlas;

    public void Initialize()
    {
        initialize();
    }

    public void Reset()
    {
        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UISkillBtns.Reset();
        }

        reset();
    }

    public void UpdateSlot()
    {
        reset();
    }

    public void OnClickSecondaryWeaponSet()
    {
        var itemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;

        // An mIndex of 0 or below means no weapon: a red message is shown and no request is sent.
        if (itemFactor.mIndex <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 먼저 보조 무기를 장착하여 주세요 ", Color.red);
            return;
        }

        S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY(5, 300);
    }

    void initialize()
    {
        reset();
    }

    void setItemIconSpr(bool isActive)
    {
        if (null == itemIconSpr)
        {
            return;
        }

        string spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(
            S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));

        // An empty sprite name leaves the previous atlas and sprite in place, while visibility
        // still follows isActive.
        if (!string.IsNullOrEmpty(spriteName))
        {
            itemIconSpr.atlas = weaponAtlas;
            itemIconSpr.spriteName = spriteName;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, itemIconSpr.gameObject);
    }

    void reset()
    {
        var itemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;

        if (itemFactor.mIndex <= 0)
        {
            setItemIconSpr(false);
            return;
        }

        setItemIconSpr(true);
    }
}
