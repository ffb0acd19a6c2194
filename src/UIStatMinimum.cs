/*
 * Shows the current avatar's nine combat stats and previews how equipping an inventory item would
 * change them. initialize and Reset copy the global avatar into currAvatarInfo and call
 * InitStatInfo, which computes and caches a baseline for each stat and prints it without markers.
 * While enabled, an EQUIP_ITEM broadcast builds a trial avatar with one slot swapped.
 * changeStatInfo recomputes the stats, and setStatValue marks each against the cached baseline.
 * EQUIP_ITEM_BACK restores the baseline display. A pair of buttons and a TweenPosition slide the
 * panel between two heights.
 */
using UnityEngine;

public class UIStatMinimum : MonoBehaviour
{
    public UILabel LBAttackSuccessText; //공격 성공
    public UILabel LBAttackDodgeText; //공격 회피
    public UILabel LBElementAtkPowerText; //속성 공격력
    public UILabel LBElementDefenceText; //속성 방어력
    public UILabel LBCriticalText; //치명타
    public UILabel LBStaminaValue;
    public UILabel LBEffortValue;
    public UILabel LBAttackValue;
    public UILabel LBDefenceValue;
    public UILabel LBAttackSuccessValue; //공격 성공
    public UILabel LBAttackDodgeValue; //공격 회피
    public UILabel LBElementAtkPowerValue; //속성 공격력
    public UILabel LBElementDefenceValue; //속성 방어력
    public UILabel LBCriticalValue; //치명타

    public GameObject[] TweenPosButton;

    private G_AVATAR_INFO currAvatarInfo;

    // Default Stat
    private int staminaValue = 0; //생명력
    /// <summary>
    /// These cached baselines are written only by InitStatInfo and compared against by
    /// changeStatInfo, so before the first InitStatInfo every stat compares against 0.
    /// </summary>
    private int effortValue = 0; //정신력
    private int attackValue = 0; //공격력
    private int defenceValue = 0; //방어력
    private int attackSuccessValue = 0; //공격 성공
    private int attackDodgeValue = 0; //공격 회피
    private int elementAtkPowerValue = 0; //속성 공격력
    private int elementDefenceValue = 0; //속성 방어력
    private int criticalValue = 0; //치명타

    /// <summary>
    /// Fetched in Initialize, so the tween methods need Initialize to have run first.
    /// </summary>
    private TweenPosition tweenPos;

    #region Public Function

    // [Init Functions] ----------------------------------------------------------------------------------
    public void Initialize()
    {
        // Stats and captions are filled before the tween component is fetched. TweenPosButton
        // needs at least two entries, and the panel starts with button 0 shown and button 1
        // hidden.
        initialize();

        tweenPos = GetComponent<TweenPosition>();
        TweenPosButton[0].gameObject.SetActive(true);
        TweenPosButton[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-reads the avatar from the global list and rebuilds the baseline, which clears any preview
    /// arrows; the static captions are left as they are.
    /// </summary>
    public void Reset()
    {
        currAvatarInfo.Initialize();
        currAvatarInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]);

        InitStatInfo(currAvatarInfo);
    }
    // ---------------------------------------------------------------------------------------------------

    // [Tween Functions] ---------------------------------------------------------------------------------
    public void Open_Tween()
    {
        // Slides from y 0 to y 50 at a fixed x of 66.5, restarting from the start point. Button
        // 0's collider is turned off so it cannot be pressed again until OnFinished_Tween
        // re-enables it.
        tweenPos.enabled = true;
        TweenPosButton[0].GetComponent<BoxCollider>().enabled = false;
        tweenPos.from = new Vector3(66.5f, 0, 0);
        tweenPos.to = new Vector3(66.5f, 50, 0);
        tweenPos.ResetToBeginning();
    }

    public void Close_Tween()
    {
        // Mirrors Open_Tween, moving from y 50 back to y 0 and locking button 1's collider for the
        // duration.
        tweenPos.enabled = true;
        TweenPosButton[1].GetComponent<BoxCollider>().enabled = false;
        tweenPos.from = new Vector3(66.5f, 50, 0);
        tweenPos.to = new Vector3(66.5f, 0, 0);
        tweenPos.ResetToBeginning();
    }

    /// <summary>
    /// Infers which tween just finished from which button is visible. If button 0 is active, the
    /// panel was opening, so button 1 is shown and made clickable; otherwise button 0 comes back
    /// with its collider enabled.
    /// </summary>
    public void OnFinished_Tween()
    {
        if(TweenPosButton[0].gameObject.activeSelf)
        {
            TweenPosButton[0].gameObject.SetActive(false);
            TweenPosButton[1].gameObject.SetActive(true);
            TweenPosButton[1].GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            TweenPosButton[0].gameObject.SetActive(true);
            TweenPosButton[1].gameObject.SetActive(false);
            TweenPosButton[0].GetComponent<BoxCollider>().enabled = true;
        }
    }
    // ---------------------------------------------------------------------------------------------------

    #endregion // Public Function

    #region Private Function

    void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so only an enabled panel reacts, and
        // repeated enable cycles do not stack duplicate handlers.
        BroadCastMessenger<int, int, int>.AddListener((int)E_MESSENGER_EVENT_TYPE.EQUIP_ITEM, OnClick_Inven_Item);
        BroadCastMessenger<int>.AddListener((int)E_MESSENGER_EVENT_TYPE.EQUIP_ITEM_BACK, OnClick_Inven_Item_ExitBtn);
    }

    void OnDisable()
    {
        BroadCastMessenger<int, int, int>.RemoveListener((int)E_MESSENGER_EVENT_TYPE.EQUIP_ITEM, OnClick_Inven_Item);
        BroadCastMessenger<int>.RemoveListener((int)E_MESSENGER_EVENT_TYPE.EQUIP_ITEM_BACK, OnClick_Inven_Item_ExitBtn);
    }

    void initialize()
    {
        currAvatarInfo.Initialize();
        currAvatarInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]);
        
#region LABEL SET UP

        setATKSuccessLabel();
        setATKDodgeLabel();
        setElementATKPowerLabel();
        setElementDEFPowerLabel();
        setCRTPowerLabel();

        #endregion

        InitStatInfo(currAvatarInfo);
    }

    /// <summary>
    /// Items for which GET_EQUIP_INFO_2_WITH_ITEM_DATA returns 1 produce no preview. Otherwise a
    /// new avatar is initialized and assigned from currAvatarInfo. The item at invenInfoIndex is
    /// placed into equipSlotIndex, and the resulting stats are compared to the cached baseline.
    /// </summary>
    void OnClick_Inven_Item(int currIndex, int equipSlotIndex, int invenInfoIndex)
    {
        ITEM_FACTOR useItem = currAvatarInfo.mInventoryInfo[invenInfoIndex];
        if(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(useItem.mIndex) == 1)
            return;

        G_AVATAR_INFO tempAvatarInfo = new G_AVATAR_INFO();
        tempAvatarInfo.Initialize();
        tempAvatarInfo.Assign(currAvatarInfo);
        tempAvatarInfo.mEquipInfo[equipSlotIndex] = useItem;
        changeStatInfo(tempAvatarInfo);
    }

    /// <summary>
    /// Redraws the baseline from currAvatarInfo, removing every arrow and tint left by a preview.
    /// </summary>
    void OnClick_Inven_Item_ExitBtn(int isEquip)
    {
        InitStatInfo(currAvatarInfo);
    }

    #region Set Stat Info

    /// <summary>
    /// Each stat helper takes the given avatar plus the first player's AvatarInfo. Each label is
    /// drawn with the same value on both sides, so the difference is zero and the label shows plain
    /// white with no arrow.
    /// </summary>
    void InitStatInfo(G_AVATAR_INFO avatarInfo)
    {
        staminaValue = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        effortValue = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        attackValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        defenceValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        attackSuccessValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        attackDodgeValue = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        elementAtkPowerValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        elementDefenceValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        criticalValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);

        setStatValue(LBStaminaValue, staminaValue, staminaValue);
        setStatValue(LBEffortValue, effortValue, effortValue);
        setStatValue(LBAttackValue, attackValue, attackValue);
        setStatValue(LBDefenceValue, defenceValue, defenceValue);

        setStatValue(LBAttackSuccessValue, attackSuccessValue, attackSuccessValue);
        setStatValue(LBAttackDodgeValue, attackDodgeValue, attackDodgeValue);
        setStatValue(LBElementAtkPowerValue, elementAtkPowerValue, elementAtkPowerValue);
        setStatValue(LBElementDefenceValue, elementDefenceValue, elementDefenceValue);
        setStatValue(LBCriticalValue, criticalValue, criticalValue);
    }

    void changeStatInfo(G_AVATAR_INFO avatarInfo)
    {
        // These values stay local and the cached baselines are not touched, so several previews in
        // a row are each measured against the same starting stats.
        int currStaminaValue = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currEffortValue = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currAttackValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currDefenceValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currAttackSuccessValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currAttackDodgeValue = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currElementAtkPowerValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currElementDefenceValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
        int currCriticalValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);

        setStatValue(LBStaminaValue, staminaValue, currStaminaValue);
        setStatValue(LBEffortValue, effortValue, currEffortValue);
        setStatValue(LBAttackValue, attackValue, currAttackValue);
        setStatValue(LBDefenceValue, defenceValue, currDefenceValue);

        setStatValue(LBAttackSuccessValue, attackSuccessValue, currAttackSuccessValue);
        setStatValue(LBAttackDodgeValue, attackDodgeValue, currAttackDodgeValue);
        setStatValue(LBElementAtkPowerValue, elementAtkPowerValue, currElementAtkPowerValue);
        setStatValue(LBElementDefenceValue, elementDefenceValue, currElementDefenceValue);
        setStatValue(LBCriticalValue, criticalValue, currCriticalValue);
    }

    /// <summary>
    /// changeNum is the baseline minus the new value. Example: a baseline of 120 and a new value of
    /// 100 give 20, printing "100▼" in the first tint. A new value of 150 gives -30, printing
    /// "150▲" in the second tint, and equal values print in plain white. The n0 format adds group
    /// separators and drops decimals, e.g. 12345 becomes "12,345" under an English culture.
    /// </summary>
    void setStatValue(UILabel label, int currValue, int nextValue)
    {
        if(label == null)
            return;

        Color32 changeColor;
        int changeNum = currValue - nextValue;

        if(changeNum > 0)
        {
            changeColor = new Color32(255, 73, 73, 255);
            UtilitySetting.SET_LABEL(label, string.Format("{0:n0}▼", nextValue), changeColor);
        }
        else if(changeNum < 0)
        {
            changeColor = new Color32(86, 255, 126, 255);
            UtilitySetting.SET_LABEL(label, string.Format("{0:n0}▲", nextValue), changeColor);
        }
        else
        {
            changeColor = Color.white;
            UtilitySetting.SET_LABEL(label, string.Format("{0:n0}", nextValue), changeColor);
        }
    }

    #endregion

    #region Set UILabel

    /// <summary>
    /// These five setters only write fixed captions from the message table and skip unassigned
    /// labels; initialize calls them once, before the stats are drawn.
    /// </summary>
    void setCRTPowerLabel()
    {
        if(null != LBCriticalText)
        {
            UtilitySetting.SET_LABEL(LBCriticalText, S03_DATA_OBJECT.Instance.GET_MESSAGE(155), Color.white);
        }
    }

    void setElementDEFPowerLabel()
    {
        if(null != LBElementDefenceText)
        {
            UtilitySetting.SET_LABEL(LBElementDefenceText, S03_DATA_OBJECT.Instance.GET_MESSAGE(154), Color.white);
        }
    }

    void setElementATKPowerLabel()
    {
        if(null != LBElementAtkPowerText)
        {
            UtilitySetting.SET_LABEL(LBElementAtkPowerText, S03_DATA_OBJECT.Instance.GET_MESSAGE(153), Color.white);
        }
    }

    void setATKDodgeLabel()
    {
        if(null != LBAttackDodgeText)
        {
            UtilitySetting.SET_LABEL(LBAttackDodgeText, S03_DATA_OBJECT.Instance.GET_MESSAGE(152), Color.white);
        }
    }

    void setATKSuccessLabel()
    {
        if(null != LBAttackSuccessText)
        {
            UtilitySetting.SET_LABEL(LBAttackSuccessText, S03_DATA_OBJECT.Instance.GET_MESSAGE(124), Color.white);
        }
    }

    #endregion // Set UILabel

    #endregion // Private Function
}
