/*
 * Keeps the in-game skill hotkey buttons in step with the current avatar's hotkey data.
 * setReserveSkillData runs each stored hotkey entry through checkCurrSkillReservePossible and
 * keeps only the four-entry block that belongs to the equipped weapon, writing it into
 * reservationSkillList. reset then gives each button its index and its buffered skill id.
 * Registration requests are checked and sent to the network object without touching the buffer, so
 * within this class the buttons are refreshed only by InitializeSetData or Reset.
 * InitializeSetData must run before Reset, because it allocates the buffer that the rebuild
 * clears.
 */
using UnityEngine;

public class UIInGameSkill : MonoBehaviour {

    // Direction passed to OnSkillChange.
    public static class e_SKILL_CHANGE_TYPE
    {
        public const int INC_CHANGE = 1;
        public const int DEC_CHANGE = -1;
    }

    /// <summary>
    /// One button per hotkey position. Its length sizes reservationSkillList, and reset fills
    /// positions 0 to Length-1.
    /// </summary>
    public UISkillHotBtn[]      SkillHotBtn;
    /// <summary>
    /// Set to -1 by InitializeSetData and then to the last index reset passes, which is Length-1
    /// when starting at 0.
    /// </summary>
    private int                 currPageLastSkillIndex;
    /// <summary>
    /// Skill id for each button position under the equipped weapon; 0 marks a position with no
    /// usable skill.
    /// </summary>
    private int[]               reservationSkillList;

	/// <summary>
	/// Optional weapon skill list; every use below is null-checked.
	/// </summary>
	public UIWeaponSkillList	WeaponSkillLists;

    
    /// <summary>
    /// skill btn 관련 데이터를 초기화하고 set
    /// </summary>
    public void InitializeSetData()
    {
	    currPageLastSkillIndex  = -1;
	    // Buffer is created once and sized to the button count; later calls reuse it.
	    if(reservationSkillList == null) {
	    	reservationSkillList = new int[SkillHotBtn.Length];
	    }

		if(null != WeaponSkillLists) {
			WeaponSkillLists.Initialize();
		}

	    // The buffer must be filled before reset reads it.
	    setReserveSkillData();
	    reset(0);
    }

    public void OnSkillChange(int dir)
    {

    }

    /// <summary>
    /// A skill that fails the reservation check shows a red message and sends nothing.
    /// </summary>
    public void SetRetistrationSkill(int tryChangeSkillSlotIndex, int tryChangeSkillIndex)
    {
	    if(UtilitySetting.IsPossibleToReservationHotSKill(tryChangeSkillIndex) == false) {
	        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(data_table_message.MESSAGE_NOTI_INGAME.FAILED_NOT_TRIBE_MY_SKILL), Color.red);
	        return;
	    }

		// Adds one before sending, so slot 0 is sent as 1.
		int hotSkillSlotIndex = tryChangeSkillSlotIndex + 1;
	    setRegistrationSkill(hotSkillSlotIndex, tryChangeSkillIndex);
    }

    public void Reset()
    {
	    setReserveSkillData();
	    reset(0);
		if(null != WeaponSkillLists) {
			WeaponSkillLists.Reset();
		}
    }

    /// <summary>
    /// Opens the weapon skill list for a slot only when it is not already active; if it is, a red
    /// message is shown and nothing changes.
    /// </summary>
    public void SetActiveWeaponSkillLists(int tryChangeSkillSlotIndex)
	{
        if(null != WeaponSkillLists) {
            
            if(WeaponSkillLists.IsActiveState()) {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(data_table_message.MESSAGE_NOTI_INGAME.CANNOT_NEXT_PROC), Color.red);
            }
            else {
                
                WeaponSkillLists.Reset();
                WeaponSkillLists.SetActivate(tryChangeSkillSlotIndex, true);
            }
        }
    }

    /// <summary>
    /// 스킬을 등록해달라 요청한다.
    /// </summary>
    /// <param name="tryChangeHotSkillSlotIndex">스킬 핫키 슬롯 인덱스</param>
    /// <param name="tryChangeSkillIndex">스킬 등록하고자 하는 스킬</param>
    void setRegistrationSkill(int tryChangeHotSkillSlotIndex, int tryChangeSkillIndex)
    {
        // Only sends the request; neither the buffer nor the buttons change here.
        S02_NETWORK_OBJECT.Instance.T_SET_SKILL_HOTKEY (tryChangeHotSkillSlotIndex, tryChangeSkillIndex);
    }

    /// <summary>
    /// 해당 skill hotkey slot에 skill을 등록할 수 있는 지 여부 판단
    /// </summary>
    /// <param name="hotSkillSlotIndex">슬롯 인덱스</param>
    /// <returns></returns>
    bool checkCurrSkillReservePossible(int hotSkillSlotIndex)
    {   
        // Starts as allowed, and any matching rule turns it off. Values of 0 or less fail. For
        // mTribe[0] of 1, 2 or 3, a tribe-specific set of three values fails, e.g. tribe 2 with
        // value 21, and values 1, 2 and 3 fail for every tribe. Tribe 2 with value 5 returns true.
        bool isPossibleReserved = true;
    	if(0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
			isPossibleReserved = false;
        }
    
        if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
    		if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   3 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
				isPossibleReserved = false;
				}
    	}
    	else if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
    		if(20 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   21 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   22 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
				isPossibleReserved = false;
				}
    	}
    	else if(3 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
    		if(39 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   40 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] ||
    		   41 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
				isPossibleReserved = false;
				}
    	}
    	if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
			isPossibleReserved = false;
    	}
    	
    	if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
			isPossibleReserved = false;
    	}
    	
    	if(3 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex]) {
			isPossibleReserved = false;
    	}
    	
    	return isPossibleReserved;
    }

    #region SetSkill
    void setReserveSkillData()
    {
	    // Clearing first keeps skills from a previous weapon or avatar out of positions the loop
	    // does not write.
	    System.Array.Clear(reservationSkillList, 0, reservationSkillList.Length);
	    for(int i = 0 ; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo.Length ; ++i ) {
	        // Rejected entries are skipped, so their buffer entries stay empty (0).
	        if(false == checkCurrSkillReservePossible(i)) {
	            continue;
	        }

	        // Each weapon owns a block of four hotkey entries mapped onto buffer positions 0 to 3:
	        // weapon 1 uses entries 0 to 3, weapon 2 uses 4 to 7, and weapon 3 uses 8 to 11. For
	        // weapon 2, entry 6 lands in position 2. Any other weapon value leaves the buffer all
	        // zero.
	        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
	        {
	        case 1:
	            if((0 <= i && i < 4)) {
	                reservationSkillList[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
	            }
	            break;
	        case 2:
	            if((4 <= i && i < 8)) {
                    reservationSkillList[i-4] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
                }
	            break;
	        case 3:
	            if((8 <= i && i < 12)) {
                    reservationSkillList[i-8] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
	            }
	            break;
	        default:
	            break;
	        }
	    }
    }
    void reset(int startindex)
    {
	    // Each button gets its absolute index and the buffered id. With start 0 the modulo changes
	    // nothing, so button i gets index i and reservationSkillList[i].
	    for( int i = startindex; i < SkillHotBtn.Length+startindex ; ++i ) {
	        SkillHotBtn[i%SkillHotBtn.Length].Initialize(i, reservationSkillList[i]);
	        currPageLastSkillIndex = i;
	    }

    }
    #endregion
}
