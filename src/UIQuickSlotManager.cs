/*
 * Drives the panel of skill quick slots for the current avatar. Initialize loads the skill and
 * default atlases, sets up each slot and the titles, then fills the slots from the avatar's hotkey
 * list for its weapon. SetRegistrationCurrSkill stores a skill waiting to be placed, arms every
 * slot and shows the panel; each UIQuickSlot reads CurrReadyRegistrationSkillIndex when clicked.
 * OnClickClose clears that skill, disarms the slots, hides the panel and broadcasts that it
 * closed. Reset refills the slots from the current avatar data.
 */
using UnityEngine;

public class UIQuickSlotManager : MonoBehaviour
{
    public UIQuickSlot[] QuickSlots;
    public UILabel TitleLabel;
    public UILabel SubTitleLabel;

    UIAtlas skillAtlas;
    UIAtlas defaultAtlas;
    /// <summary>
    /// One skill index per quick slot, created with QuickSlots.Length entries in initialize; 0
    /// marks an empty slot.
    /// </summary>
    int[] reservationSkillList;

    #region delegate
    #endregion

    #region property
    /// <summary>
    /// Skill waiting to be assigned to a slot, read by each UIQuickSlot on click; set to -1 by
    /// OnClickClose.
    /// </summary>
    public int CurrReadyRegistrationSkillIndex
    {
        get;
        private set;
    }
    #endregion

    #region public
    public void Initialize()
    {
        loadAtlas();

        initialize();
    }

    public void SetRegistrationCurrSkill(int skillIndex)
    {
        CurrReadyRegistrationSkillIndex = skillIndex;

        if (null != QuickSlots)
        { 
            // Loops over reservationSkillList, which has the same length as QuickSlots, so
            // initialize must have run first.
            for (int i = 0; i < reservationSkillList.Length; i++)
            {
                QuickSlots[i].SetReadyRegistrationHotSkill(true);
            }
        }

        SetActiveSkillQuickSlot(true);
    }

    public void SetActiveSkillQuickSlot(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    public void OnClickClose()
    {
        CurrReadyRegistrationSkillIndex = -1;
        if (null != QuickSlots)
        { 
            for (int i = 0; i < reservationSkillList.Length; i++)
            {
                QuickSlots[i].Reset();
            }
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.gameObject);

        // Other listeners learn that the panel closed through this broadcast.
        BroadCastMessenger.Broadcast(UtilitySetting.E_BROADCAST_MESSAGE_TYPE.SET_ACTIVE_UISKILL_QUICKSLOT_MANAGER_FALSE);
    }

    public void Reset()
    {
        // Needs Initialize to have run: while reservationSkillList is still null, Array.Clear
        // throws ArgumentNullException.
        setQuickSlotSkills();
    }
    #endregion

    #region private
    void loadAtlas()
    {
        // In asset bundle mode the atlases come from bundles, otherwise from Resources under
        // Atlas/; a failed load leaves the previous atlas in place.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            UIAtlas LoadAtlas = AssetLoad.UIAtlasLoad("SkillIcon");
            if(null != LoadAtlas)
            { 
                skillAtlas = LoadAtlas;
            }

            UIAtlas InnerAtlas = AssetLoad.UIAtlasLoad("Unity_UI");
            if (null != InnerAtlas)
            {
                defaultAtlas = InnerAtlas;
            }
        }
        else
        {
            UIAtlas LoadAtlas = Resources.Load<UIAtlas>("Atlas/SkillIcon");
            if (null != LoadAtlas)
            {
                skillAtlas = LoadAtlas;
            }

            UIAtlas InnerAtlas = Resources.Load<UIAtlas>("Atlas/Unity_UI");
            if (null != InnerAtlas)
            {
                defaultAtlas = InnerAtlas;
            }
        }
    }

    bool checkCurrSkillReservePossible(int currSkillIndex)
    {
        // Only attack-type skills may appear in the quick slots.
        return UtilitySetting.IsCurrSkillTypeAttack(currSkillIndex);
    }

    void setQuickSlotSkills()
    {
        int currWeapon = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon;

        // Clearing first means a slot with no qualifying hotkey ends up 0 and shows the plus icon.
        System.Array.Clear(reservationSkillList, 0, reservationSkillList.Length);

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo.Length; i++)
        {
            // Non-positive hotkey entries are empty and skipped.
            if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i])
            {
                continue;
            }

            if (!checkCurrSkillReservePossible(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i]))
            {
                continue;
            }

            // The hotkey list holds four entries per weapon: weapon 1 uses entries 0-3, weapon 2
            // uses entries 4-7 and weapon 3 uses entries 8-11, each shifted down to slots 0-3; any
            // other weapon value uses entries 0-3. For example, with weapon 2, entry 5 goes to
            // slot 1 and entry 2 is ignored.
            switch (currWeapon)
            { 
                case 1:
                    {
                        if (0 <= i && 4 > i)
                        {
                            reservationSkillList[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
                        }
                        break;
                    }
                case 2:
                    if (4 <= i && 8 > i)
                    {
                        reservationSkillList[i - 4] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
                    }
                    break;
                case 3:
                    if (8 <= i && 12 > i)
                    {
                        reservationSkillList[i - 8] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
                    }
                    break;
                default:
                    {
                        if (0 <= i && 4 > i)
                        {
                            reservationSkillList[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
                        }
                        break;
                    }
            }            
        }

        for (int i = 0; i < reservationSkillList.Length; i++)
        {
            // Empty slots get the default atlas for their plus sprite, and filled slots get the
            // skill icon atlas.
            if (0 == reservationSkillList[i])
            {
                QuickSlots[i].SetSkillHotKeyData(i, reservationSkillList[i], defaultAtlas);
            }
            else
            { 
                QuickSlots[i].SetSkillHotKeyData(i, reservationSkillList[i], skillAtlas);
            }
        }
    }

    void setTitleLabel()
    {
        if (null != TitleLabel)
        {
            UtilitySetting.SET_LABEL(TitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(348), Color.white);
        }
    }

    void setSubTitleLabel()
    {
        if (null != SubTitleLabel)
        {
            // The subtitle uses a fixed grey-blue colour, passed as Color32.
            UtilitySetting.SET_LABEL(SubTitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(349), (Color32)new Color(0.5176471f, 0.62352943f, 0.69803923f));
        }
    }

    void initialize()
    {
        // Without assigned slots nothing is set up, and reservationSkillList stays null.
        if (null == QuickSlots)
        {
            return;
        }

        // The list is created only once, so later calls keep its length and setQuickSlotSkills
        // just clears and refills it.
        if (null == reservationSkillList)
        {
            reservationSkillList = new int[QuickSlots.Length];
        }

        for (int i = 0; i < QuickSlots.Length; i++)
        {
            QuickSlots[i].Initialize();
        }

        setTitleLabel();
        setSubTitleLabel();

        // Filling runs last, after each slot's initialize has hidden its icon, so only the icons
        // set here become visible.
        setQuickSlotSkills();
    }
    #endregion
}
