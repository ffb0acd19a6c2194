/*
 * Runs one potion hotkey panel with three potion sizes and an auto-recovery gauge: PotionType 1
 * uses the first hotkey slot and the life ratio, and 2 uses the second slot and the mana ratio.
 * Init reads lock item ids from the item table, then calls EnableSet, which loads the gauge and
 * selection marks from the avatar and refreshes the amounts. Clicks send hotkey or ratio requests
 * to the network object. Selection and amount changes arrive as broadcast events, heard only while
 * the panel is enabled. isSelect, Sp_PotionSelect, Label_PotionAmount, Col_Potion and
 * Sp_PotionIcon are all indexed by size 0 to 2.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class UIIngamePotionOption : MonoBehaviour {

    /// <summary>
    /// The three sizes use item ids of the first index plus 0 to 2: 23 to 25 here, and 29 to 31
    /// from the next constant.
    /// </summary>
    private const int hpPotionFirstIndex 	= 23;
    private const int mpPotionFirstIndex 	= 29;

    [HideInInspector]
    private int LockHpPotion				= 0;
    [HideInInspector]
    private int LockMpPotion				= 0;    
    /// <summary>
    /// Whole-percent ratio copied from the avatar in EnableSet; InitGauge turns 30 into slider
    /// value 0.3 and label "30%".
    /// </summary>
    private int gaugeValue;
    
    public UISlider Slider_AutoGuage;

    public UISprite[] Sp_PotionIcon;
    public UISprite[] Sp_PotionSelect;

    public UILabel[] Label_PotionAmount;

    public BoxCollider[] Col_Potion;

    public Transform[] ArrPotion;

    public UILabel Label_AutoGuage;

    /// <summary>
    /// Whether each size is currently the hotkey item; EnableSet and SetItemHotkey leave at most
    /// one true.
    /// </summary>
    bool[] isSelect = new bool[3];

    List<tempPotionItemData> potionItemList = new List<tempPotionItemData>();

    public int PotionType = -1;

    private void OnEnable() {
        // The handlers are added on enable and the same delegates are removed on disable, so a
        // hidden panel ignores hotkey and amount events.
        BroadCastMessenger<int, int>.AddListener(BroadcastEventType.UIIngamePotionOption_SetItemHotkey, SetItemHotkey);
        BroadCastMessenger<int>.AddListener(BroadcastEventType.UIIngamePotionOption_UpdatePotion, UpdatePotion);
    }

    private void OnDisable() {
        BroadCastMessenger<int, int>.RemoveListener(BroadcastEventType.UIIngamePotionOption_SetItemHotkey, SetItemHotkey);
        BroadCastMessenger<int>.RemoveListener(BroadcastEventType.UIIngamePotionOption_UpdatePotion, UpdatePotion);
    }

    public void SendSetHotItem_Net(int size, bool isSelect) {

		// A deselect sends item id 0 for this panel's slot and stops.
		if(isSelect == false) {
			S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY (PotionType, 0);
			return;
		}

        // A select is sent only when the inventory holds the id first index plus size; HP size 1
        // looks for 24. If no such entry exists, nothing is sent and no message is shown.
        if(PotionType == 1) {
            int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList().FindIndex(x => x.mIndex == hpPotionFirstIndex + size);
            if(index < 0) {
                return;
            }

            S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY (PotionType, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[index].mIndex);
        }
        else {
            int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList().FindIndex(x => x.mIndex == mpPotionFirstIndex + size);
            if(index < 0) {
                return;
            }

            S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY (PotionType, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[index].mIndex);
        }
    }
    
    void Server_Recv_SetPotion() {
        Close();
    }

    void UpdatePotion(int itemIdx) {
        // Maps a changed item id to a panel type: 23 to 25 give type 1, and 29 to 31 give type 2.
        // SetPotionAmount_Potion returns unless the type matches, so each panel redraws only its
        // own sizes.
        if(itemIdx >= hpPotionFirstIndex && itemIdx <= (23 + 2)) {
            SetPotionAmount_Potion (1);
        }
        if(itemIdx >= mpPotionFirstIndex && itemIdx <= (29 + 2)) {
            SetPotionAmount_Potion (2);
        }
    }

    void SetItemHotkey(int type, int itemIdx) {
        // Events meant for the other panel are ignored.
        if(type != PotionType) {
            return;
        }

        // For a nonzero id, index is the size position (HP id 24 gives 1), and that mark follows
        // whether the avatar's slot now holds a nonzero id. Id 0 leaves a negative index, so the
        // loop below clears every mark.
        int index = -1;
        if(type == 1) {
            index = itemIdx - hpPotionFirstIndex;
            if(itemIdx != 0) {
                isSelect[index] = !(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] == (int)0);
            }
        }
        else if(type == 2) {
            index = itemIdx - mpPotionFirstIndex;
            if(itemIdx != 0) {
                isSelect[index] = !(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] == (int)0);
            }
        }

        // Every other position is cleared, keeping at most one mark, and each select sprite is
        // shown or hidden to match.
        for(int i = 0 ; i < isSelect.Length ; ++i) {
            if(i != index) {
                isSelect[i] = false;
            }

            Sp_PotionSelect[i].gameObject.SetActive(isSelect[i]);
        }

        // The item hotkey buttons are rebuilt so they show the new assignment.
        if(UIInGame.Instance != null) {
            UIInGame.Instance.UIUseItem.Reset();
        }
    }

    void Close() {
        this.SetActivate(false);
    }
    
    bool LockPotion() {
        // True only when this panel's lock id is set and equals the item now in its hotkey slot;
        // an empty slot or any other item can be changed.
        if(PotionType == 1 && LockHpPotion != 0 && LockHpPotion == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]) {
            return true;
        }
        if(PotionType == 2 && LockMpPotion != 0 && LockMpPotion == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]) {
            return true;
        }

        return false;
    }
    
    public void Init() {
        // Takes the first item-table entry with lock flag 1 whose first potion-type value is 2 for
        // the HP lock, or 4 for the MP lock. If nothing matches, the lock stays 0. EnableSet runs
        // last, so the display uses the lock ids just read.
        int index = S03_DATA_OBJECT.Instance.mITEM_INFO.ToList().FindIndex(x => x.mPotionType[0] == 2 && x.mCheckLock == 1);
        if(index > -1) {
            LockHpPotion = S03_DATA_OBJECT.Instance.mITEM_INFO[index].mIndex;
        }

        index = S03_DATA_OBJECT.Instance.mITEM_INFO.ToList().FindIndex(x => x.mPotionType[0] == 4 && x.mCheckLock == 1);
        if(index > -1) {
            LockMpPotion = S03_DATA_OBJECT.Instance.mITEM_INFO[index].mIndex;
        }

        EnableSet();
    }

    public void OnClickCloseButton() {

        // Both ratios are sent together: the slider value for this panel's ratio and the avatar's
        // stored value for the other one. The ceiling turns slider 0.455 into 46.
        if(PotionType == 1) {
            int ratio = Mathf.CeilToInt(Slider_AutoGuage.value * 100.0f);
            S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(ratio, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio);
        }
        else {
            int ratio = Mathf.CeilToInt(Slider_AutoGuage.value * 100.0f);
            S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio, ratio);
        }
        
    }

    public void EnableSet() {
        
        // A size is marked when the hotkey slot holds the first index plus its position, so MP
        // slot value 30 marks position 1. A PotionType other than 1 or 2 leaves gaugeValue and the
        // marks unchanged.
        if(PotionType == 1) {
            gaugeValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio;
            for(int i = 0 ; i < ArrPotion.Length ; ++i) {
                if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] == (hpPotionFirstIndex + i)) {
                    isSelect[i] = true;
                }
                else {
                    isSelect[i] = false;
                }
                Sp_PotionSelect[i].gameObject.SetActive(isSelect[i]);
            }
        }
        else if(PotionType == 2) {
            gaugeValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio;
            for(int i = 0 ; i < ArrPotion.Length ; ++i) {
                if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] == (mpPotionFirstIndex + i)) {
                    isSelect[i] = true;
                }
                else {
                    isSelect[i] = false;
                }
                Sp_PotionSelect[i].gameObject.SetActive(isSelect[i]);
            }
        }
        
        InitGauge();
        SetPotionAmount_Potion(PotionType);

        if(UIInGame.Instance != null) {
            UIInGame.Instance.UIUseItem.Reset();
        }
    }

    public void SetPotionAmount_Potion(int type) {
        if(type != this.PotionType) {
            return;
        }
        
        // For each owned size, the label gets the value from GetMAXAmountPotionItem and the
        // collider is enabled. The icon is grey when the lock item is this panel's hotkey item and
        // white otherwise. A size not in the inventory gets an empty label, a disabled collider
        // and a grey icon.
        if(PotionType == 1) {
            for(int i = 0 ; i < 3 ; ++i) {
                int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList().FindIndex(x => x.mIndex == (hpPotionFirstIndex + i));
                if(index > -1) {
                    UtilitySetting.SET_LABEL(Label_PotionAmount[i], UtilitySetting.GetMAXAmountPotionItem((hpPotionFirstIndex + i)).ToString(), Label_PotionAmount[i].color);

                    if(LockHpPotion != 0 && LockHpPotion == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]) {
                        Col_Potion[i].enabled = true;
                        Sp_PotionIcon[i].color = new Color32(72,72,72,255);
                    }
                    else {
                        Col_Potion[i].enabled = true;
                        Sp_PotionIcon[i].color = Color.white;
                    }
                }
                else {
                    UtilitySetting.SET_LABEL(Label_PotionAmount[i], string.Empty, Label_PotionAmount[i].color);
                    Col_Potion[i].enabled = false;
                    Sp_PotionIcon[i].color = new Color32(72,72,72,255);
                }
            }
        }
        else {
            // Same rules, applied to MP ids 29 to 31 and hotkey slot 1.
            for(int i = 0 ; i < 3 ; ++i) {
                int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList().FindIndex(x => x.mIndex == (mpPotionFirstIndex + i));
                if(index > -1) {
                    UtilitySetting.SET_LABEL(Label_PotionAmount[i], UtilitySetting.GetMAXAmountPotionItem((mpPotionFirstIndex + i)).ToString(), Label_PotionAmount[i].color);

                    if(LockMpPotion != 0 && LockMpPotion == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]) {
                        Col_Potion[i].enabled = true;
                        Sp_PotionIcon[i].color = new Color32(72,72,72,255);
                    }
                    else {
                        Col_Potion[i].enabled = true;
                        Sp_PotionIcon[i].color = Color.white;
                    }
                }
                else {
                    UtilitySetting.SET_LABEL(Label_PotionAmount[i], string.Empty, Label_PotionAmount[i].color);
                    Col_Potion[i].enabled = false;
                    Sp_PotionIcon[i].color = new Color32(72,72,72,255);
                }
            }
        }
    }

    public void OnClickPotion_Small() {
        // Each size button toggles: a marked size is sent as a deselect and an unmarked one as a
        // select. While a locked potion is assigned, a red message is shown instead and nothing is
        // sent.
        if(LockPotion()) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재 장착된 포션을 모두 사용한 후 교체 가능합니다.", Color.red);
            return;
        }

        SendSetHotItem_Net(0, !isSelect[0]);
    }

    public void OnClickPotion_Medium() {
        if(LockPotion()) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재 장착된 포션을 모두 사용한 후 교체 가능합니다.", Color.red);
            return;
        }

        SendSetHotItem_Net(1, !isSelect[1]);
    }

    public void OnClickPotion_Large() {
        if(LockPotion()) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재 장착된 포션을 모두 사용한 후 교체 가능합니다.", Color.red);
            return;
        }

        SendSetHotItem_Net(2, !isSelect[2]);
    }
    #region Gauge
    public void InitGauge() {
        // Converts the stored percent into the slider's 0 to 1 range.
        Slider_AutoGuage.value = gaugeValue * 0.01f;        
        Label_AutoGuage.text = string.Format("{0}%", gaugeValue);    
    }

    public void OnValueChange_Gauge() {
        // Clamps the slider to 0.1 through 0.9 and shows the rounded-up percent. Only the label
        // changes here; OnClickCloseButton sends the ratio.
        if(Slider_AutoGuage.value >= 0.9f) {
            Slider_AutoGuage.value = 0.9f;
        }
        if(Slider_AutoGuage.value <= 0.1f) {
            Slider_AutoGuage.value = 0.1f;
        }

        int ratio = Mathf.CeilToInt(Slider_AutoGuage.value * 100.0f);
        Label_AutoGuage.text = string.Format("{0}%", ratio);
    }
    #endregion

    public void SetActivate(bool isActive) {
        this.gameObject.SetActive(isActive);
    }
}
