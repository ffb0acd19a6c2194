/*
 * Drives one item hotkey button: it shows the item's icon and count, sends a use request for the
 * hotkey slot holding that item, and animates a cooldown overlay on bgSpr. SetHotKeyItem and Reset
 * load an item index and amount, UseItem fills the overlay and greys the icon after a use, and
 * Update drains the overlay each frame. For items of potion type 2, Update instead drives the
 * overlay from the first player's life cooldown timer. A hold longer than PotionPressTime opens
 * PotionOption: OnPressedButton records the start time, Update checks it, and OnReleaseButton
 * clears it.
 */
using UnityEngine;

public class UIItemHotBtn : MonoBehaviour
{
    public UISprite ItemSpr;
    public UISprite ItemAmountBgSpr;
    public UILabel ItemCntLabel;
    public UISprite bgSpr;
    /// <summary>
    /// Seconds the button must be held before the potion option window opens; Update compares it
    /// with Time.time minus pressStartTime.
    /// </summary>
    public float PotionPressTime = 0.5f;

    /// <summary>
    /// Item data index shown on this button; 0 means an empty button, which OnClickUseHotKeyItem
    /// refuses to use.
    /// </summary>
    int currHotKeyItemIndex;
    int amount;
    float pressStartTime;

    /// <summary>
    /// 포션 설정창
    /// </summary>
    public UIIngamePotionOption PotionOption;

    bool isPressButton;
    /// <summary>
    /// Position in the avatar's hotkey array found by OnClickUseHotKeyItem; set back to -1 whenever
    /// the item is replaced.
    /// </summary>
    int slotIndex;

    public int CurrHotKeyItemIndex { get { return currHotKeyItemIndex; } }

    void Update()
    {
        // The overlay drains only while items remain, at Time.deltaTime times GLOBAL_DELTA_T times
        // 0.333, so with a scale of 1 a full overlay empties in about three seconds.
        if (amount > 0 && null != bgSpr && bgSpr.fillAmount > 0.0f)
        {
            bgSpr.fillAmount -= Time.deltaTime * (UtilitySetting.GLOBAL_DELTA_T * 0.333f);
            // The shared UIUseItem is reset only when the drained value reads exactly 0.
            if (bgSpr.fillAmount == 0.0f)
            {
                UIInGame.Instance.UIUseItem.Reset();
            }
        }

        // Potion type 2 items, which OnClickUseHotKeyItem also checks against the life cooldown,
        // take their overlay from the first player's cooldown timer.
        if (null != InGameManager.Instance && S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2 && bgSpr != null)
        {
            if (InGameManager.Instance.Players[0].isCoolTime && bgSpr.gameObject.activeSelf == false)
            {
                bgSpr.gameObject.SetActive(true);
            }

            if (InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime >= 0.0f && InGameManager.Instance.Players[0].isCoolTime)
            {
                // Fill is the remaining cooldown times 0.333, so 1.5 seconds left gives 0.5; at 0
                // or below the overlay hides and the player's isCoolTime is cleared.
                bgSpr.fillAmount = InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime * 0.333f;

                if (bgSpr.fillAmount <= 0.0f)
                {
                    bgSpr.gameObject.SetActive(false);
                    InGameManager.Instance.Players[0].isCoolTime = false;
                }
            }
        }

        // After the option window opens, OnReleaseButton clears the press so the window opens only
        // once per hold.
        if (isPressButton && (Time.time - pressStartTime) > PotionPressTime)
        {
            PotionOption.SetActivate(true);
            PotionOption.EnableSet();
            OnReleaseButton();
        }
    }

    public void Init()
    {
        if (null != PotionOption)
        {
            PotionOption.Init();
        }
    }

    /// <summary>
    /// Stores the index and amount, clears the overlay fill and the slot index, then updates the
    /// icon, the label and the overlays.
    /// </summary>
    public void SetHotKeyItem(bool isActivate, int itemIndex, int itemAmount)
    {
        currHotKeyItemIndex = itemIndex;
        amount = itemAmount;

        slotIndex = -1;

        if (null != bgSpr)
        {
            bgSpr.fillAmount = 0.0f;
        }

        setHotKeyItemSpr(itemIndex);
        setHotKeyItemAmount(itemAmount);
        // This runs after setHotKeyItemSpr, which always shows the icon, so isActivate decides
        // whether the icon ends up visible.
        setHotKeyItemActivate(isActivate);
        setItemAmountBgSpr(false);
        setCoolTimeBgSpr(false);
    }

    /// <summary>
    /// Called after a use with the remaining count: the overlay is set to full so Update can drain
    /// it, the label is updated, and the icon is greyed.
    /// </summary>
    public void UseItem(int itemAmount)
    {
        if (null != bgSpr)
        {
            bgSpr.fillAmount = 1.0f;
        }

        amount = itemAmount;
        setHotKeyItemAmount(amount);

        if (null != ItemSpr)
        {
            ItemSpr.color = Color.gray;
        }

        setCoolTimeBgSpr(true);
    }

    /// <summary>
    /// 핫키 버튼 클릭
    /// </summary>
    public void OnClickUseHotKeyItem()
    {
        // Checks run in order: a type 2 potion with a non-negative life cooldown shows a message
        // and stops; a type 2 potion at full life (mLifeInfo[0] equals [1]) or a type 4 potion at
        // full mana stops silently; an empty button stops.
        if (InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime >= 0.0f && S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 물약 사용 쿨타임 ", Color.red);
            return;
        }

        if (S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2 &&
            InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[0] == InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[1])
        {
            return;
        }

        if (S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 4 && 
            InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[0] == InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[1])
        {
            return;
        }

        if (currHotKeyItemIndex == 0)
        {
            return;
        }

        slotIndex = -1;

        // Finds the first position in the current avatar's mItemHotkeyInfo that holds this item
        // index.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo.Length; ++i)
        {
            if (currHotKeyItemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i])
            {
                slotIndex = i;
                break;
            }
        }

        // The request takes a 1-based slot number, so position 2 is sent as 3; if no position
        // matches, slotIndex stays -1 and 0 is sent.
        S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(slotIndex + 1);
    }

    public void OnPressedButton()
    {
        isPressButton = true;
        pressStartTime = Time.time;
    }

    public void OnReleaseButton()
    {
        isPressButton = false;
        pressStartTime = 0.0f;
    }

    /// <summary>
    /// 포션 옵션 창 닫기
    /// </summary>
    public void OnClickCloseChangePotion()
    {
        PotionOption.SetActivate(false);
    }

    /// <summary>
    /// Works like SetHotKeyItem, but also restores the white icon colour that UseItem greyed; the
    /// icon ends visible because setHotKeyItemSpr shows it.
    /// </summary>
    public void Reset(int itemAmount, int itemIdx)
    {
        currHotKeyItemIndex = itemIdx;
        amount = itemAmount;

        slotIndex = -1;

        if (null != bgSpr)
        {
            bgSpr.fillAmount = 0.0f;
        }

        if (null != ItemSpr)
        {
            ItemSpr.color = Color.white;
        }

        setItemAmountBgSpr(false);
        setCoolTimeBgSpr(false);
        setHotKeyItemAmount(itemAmount);
        setHotKeyItemSpr(currHotKeyItemIndex);
    }

    void setCoolTimeBgSpr(bool isActive)
    {
        if (null != bgSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, bgSpr.gameObject);
        }
    }

    void setHotKeyItemActivate(bool isActive)
    {
        if (null != ItemSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemSpr.gameObject);
        }
    }

    void setHotKeyItemSpr(int itemIndex)
    {
        if (null != ItemSpr)
        {
            // The item index maps to its 2D data number, and that number maps to a sprite name.
            string SprName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ItemSpr.spriteName = SprName;

            if (ItemSpr.gameObject.activeSelf == false)
            {
                ItemSpr.gameObject.SetActive(true);
            }
        }
    }

    void setItemAmountBgSpr(bool isActive)
    {
        if (null != ItemAmountBgSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemAmountBgSpr.gameObject);
        }
    }

    void setHotKeyItemAmount(int itemAmount)
    {
        if (null != ItemCntLabel)
        {
            // A count of 0 shows an empty label; other counts use {0:n0} with group separators, so
            // 12345 shows as "12,345" under an English culture.
            if (itemAmount == 0)
            {
                UtilitySetting.SET_LABEL(ItemCntLabel, string.Empty, Color.white);
            }
            else
            {
                UtilitySetting.SET_LABEL(ItemCntLabel, string.Format("{0:n0}", itemAmount), Color.white);
            }
        }
    }
}
