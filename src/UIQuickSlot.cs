/*
 * Shows one skill quick slot. It has an icon, which is a plus sprite when the slot is empty or the
 * assigned skill's icon otherwise, and a selection highlight. The owning manager fills the slot
 * through SetSkillHotKeyData and arms it with SetReadyRegistrationHotSkill. A click then reads the
 * pending skill from the character panel's quick-slot manager and sends a hotkey request over the
 * network.
 */
using UnityEngine;

public class UIQuickSlot : MonoBehaviour
{
    public UISprite QuickSlotSkillIconSpr;
    public UISprite QuickSlotSkillSelectSpr;

    /// <summary>
    /// Zero-based position of this slot, set by SetSkillHotKeyData; it becomes a one-based slot
    /// number only when sent to the server.
    /// </summary>
    int currSkillHotkeySlotIndex;
    /// <summary>
    /// Clicks do nothing until SetReadyRegistrationHotSkill sets this; Reset and initialize clear
    /// it.
    /// </summary>
    bool isRegistrationReady;

    #region delegate
    #endregion

    #region property
    #endregion

    #region public
    public void Initialize()
    {
        initialize();
    }

    public void SetSkillHotKeyData(int hotkeyIndex, int skillIndex, UIAtlas currSprAtlas)
    {
        currSkillHotkeySlotIndex = hotkeyIndex;
        setSkillIconSpr(skillIndex, currSprAtlas);
    }

    public void OnClickSelectSkillQuickSlot()
    {
        if (!isRegistrationReady)
        {
            return;
        }

        // Stays -1 when the character panel has no UICharacterPanel component, and that -1 still
        // goes through the duplicate check below.
        int currRegistrationSkillIndex = -1;
        UICharacterPanel UICharacterPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
        if (null != UICharacterPanel)
        {
            currRegistrationSkillIndex = UICharacterPanel.Skill.QuickSlotManager.CurrReadyRegistrationSkillIndex;
        }

        // A skill already held in any hotkey is refused with message 339 shown in red, so no
        // request is sent.
        if (UtilitySetting.IsContainHotkeySkillInfo(currRegistrationSkillIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(339), Color.red);
            return;
        }

        setRegistrationSkill(currSkillHotkeySlotIndex, currRegistrationSkillIndex);
    }

    public void SetReadyRegistrationHotSkill(bool isRegistration)
    {
        isRegistrationReady = isRegistration;
        // Always asks for the highlight to be shown, whatever isRegistration is.
        setActiveSelectSpr(true);
    }

    public void Reset()
    {
        isRegistrationReady = false;
    }
    #endregion

    #region private
    void setRegistrationSkill(int currRegistrationSlotIndex, int currRegistrationSkillIndex)
    {
        // The server call takes one-based slot numbers: slot 0 is sent as 1, slot 3 as 4.
        currRegistrationSlotIndex = currRegistrationSlotIndex + 1;

        S02_NETWORK_OBJECT.Instance.T_SET_SKILL_HOTKEY(currRegistrationSlotIndex, currRegistrationSkillIndex);
    }

    void setActiveSelectSpr(bool isActive)
    {
        if(null == QuickSlotSkillSelectSpr)
        {
            return;
        }

        // Nothing to do when the highlight already matches; otherwise flipping activeSelf gives
        // isActive.
        if (QuickSlotSkillSelectSpr.gameObject.activeSelf == isActive)
        { 
            return;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(!QuickSlotSkillSelectSpr.gameObject.activeSelf, QuickSlotSkillSelectSpr.gameObject);
    }


    void setSkillIconSpr(int skillIndex, UIAtlas sprAtlas)
    {
        // Zero or a negative index means an empty slot, shown with the plus button sprite.
        if(0 >= skillIndex)
        {
            if (null != sprAtlas)
            {
                QuickSlotSkillIconSpr.atlas = sprAtlas;
            }
            QuickSlotSkillIconSpr.spriteName = "UI_BTN_PLUS_42X42";
        }
        else
        {
            // The skill index maps to its 2D data number, then to an icon index, then to a sprite
            // name.
            string currSprName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIndex)));
            if (null != sprAtlas)
            {
                QuickSlotSkillIconSpr.atlas = sprAtlas;
            }
            QuickSlotSkillIconSpr.spriteName = currSprName;
        }

        // The icon is shown after any assignment, undoing the hiding done by initialize.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, QuickSlotSkillIconSpr.gameObject);
    }

    void initialize()
    {
        isRegistrationReady = false;

        if (null != QuickSlotSkillIconSpr)
        { 
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, QuickSlotSkillIconSpr.gameObject);
        }

        if (null != QuickSlotSkillSelectSpr)
        { 
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, QuickSlotSkillSelectSpr.gameObject);
        }
    }
    #endregion

}
