/*
 * Decodes server replies about the current avatar's inventory, equipment, trade window, hotkeys,
 * options and potion stats. Each handler writes the decoded values into S01_GLOBAL_OBJECT's avatar
 * record at UtilitySetting.CURR_AVATAR_INDEX and then refreshes the UI panels that show that data.
 * Every handler reads 32-bit integers from mRecvBuffer_1 starting at byte 8, so the packet must
 * already be in that buffer when the handler runs. The three item handlers share one layout: a
 * type, a slot, then an eleven-integer item record. Handlers that answer a client request clear
 * mWaitForItemPacket, and most of them also hide the server loading overlay.
 */
using System;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    // Network Packet
    private void R_INVENTORY_INFO()
    {
        // Decodes one item record and applies it by its sign and type. A negative slot means a
        // silver total, a non-negative slot means an inventory slot, and type 35 also records the
        // item in LoseItemFactors.
        int i;
        // The same four-byte scratch array is reused for every field. Each Array.Copy overwrites
        // all four bytes before BitConverter.ToInt32 reads them in the machine's byte order.
        byte[] temp = new byte[4];

        // The layout is type at byte 8 and slot at 12. The item follows: index at 16, duplication
        // 20, improve 24, melt 28, socket count 32, the five socket values at 36 to 52 and
        // experience at 56, so the record ends at byte 60.
        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int count = BitConverter.ToInt32(temp, 0);
        i += 4;

        ITEM_FACTOR itemFactor;
        itemFactor = new ITEM_FACTOR();
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mIndex = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mDuplication = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mImprove = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mMelt = BitConverter.ToInt32(temp, 0);
        i += 4;

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketNumber = BitConverter.ToInt32(temp, 0);
        i += 4;

        // The array always has five entries, and all five values are read no matter what
        // mSocketNumber holds.
        itemFactor.mSocketInfo = new int[5];

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[0] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[1] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[2] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[3] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[4] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mExperience = BitConverter.ToInt32(temp, 0);
        i += 4;

        // 버리기 처리 
        if (35 == type && null != LoseItemFactors)
        {
            // The Contains check keeps the same item from being added twice. This block runs
            // before any slot check, so it records the item whatever the slot value is.
            if (false == LoseItemFactors.Contains(itemFactor))
                LoseItemFactors.Add(itemFactor);
        }

        // A negative slot means the record carries the avatar's new silver total in mDuplication
        // instead of an item for a slot.
        if (count < 0) //타입 이유는 획득을 했을 때 수량이 추가가 되여서 들어 오기 때문이다.
        {
            if (1 == type)
            {
                // The gain is the new total minus the stored total, so it has to be read before
                // the assignment below overwrites it. For example, a stored 100 and a packet value
                // of 150 show 50. Only type 1 shows this message.
                int silver_number = itemFactor.mDuplication - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney;
                string temp_message = string.Format(" 은화 {0}개를 얻었습니다. ", silver_number);
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(temp_message);
            }

            // 은화 갯수는 음수로 들어옴 -_- 인벤토리 세팅 해줌
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney = itemFactor.mDuplication;
            // Exceptions from the top menu lookup are caught and dropped, so the silver total
            // stays stored even if the lookup fails.
            try
            {
                UITopMenu tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
                if (null != tempScript)
                    tempScript.UpdateTopMenu();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else
        {
            // An out-of-range slot returns before any message, store or UI update. For example,
            // with 40 inventory entries, slot 40 is dropped.
            if (false == IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo, count))
                return;

            if (3 == type)
            {
                string temp_message = string.Empty;

                //수치형 아이템을 구분하기위해
                if (1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemFactor.mIndex))
                {
                    // When the item data returns 1 for this item, the message shows the gain as
                    // the new mDuplication minus the slot's current one. For example, 3 to 8 shows
                    // 5. This only works because the Assign call below has not run yet.
                    temp_message = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemFactor.mIndex) + " (을)를 " + (itemFactor.mDuplication - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[count].mDuplication) + " 개 획득 했습니다.";
                }
                else
                {
                    // Any other item reports its whole mDuplication as the amount gained.
                    temp_message = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemFactor.mIndex) + " (을)를 " + itemFactor.mDuplication + " 개 획득 했습니다.";
                }

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(temp_message);
            }

            // Assign comes after the type 3 message on purpose, because that message still needs
            // the slot's old value.
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[count].Assign(itemFactor);

            //박스 열기 결과 오는 패킷이면 카운터 값을 브로드캐스트 날려준다
            if (5 == type)
            {
                // Listeners registered for event 6001 get the item index of the record just
                // stored.
                BroadCastMessenger<int>.Broadcast(6001, itemFactor.mIndex);
                Debug.Log(itemFactor.mIndex);
            }
            if (6 == type)
            {
                Debug.Log("아이고아이고11");
                Debug.Log(itemFactor.mIndex);
            }

            try
            {
                //여기서 EQUIP_INFO, EQUIP_SLOT_TO_INVENTORY_SLOT 는 리플레쉬 하지 않게 한다
                //굳이 리플레쉬를 시킬 필요가 없으니
                if (4 != type && 18 != type)
                {
                    // Types 4 and 18 skip this refresh. Otherwise the character panel's scroll
                    // view is told which slot changed, but only when that panel's GameObject is
                    // active.
                    UICharacterPanel tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
                    if (null != tempScript && tempScript.gameObject.activeSelf)
                        tempScript.Equipment.ItemScrollView.Update_ScrollView(itemFactor, count);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
    }

    /// <summary>
    /// Reads the same 60-byte item record as R_INVENTORY_INFO and writes it to equipment. Slot 12
    /// always goes to mWeaponInfo without a range check, while any other slot reaches mEquipInfo
    /// only if it is in range. No UI is refreshed here.
    /// </summary>
    private void R_EQUIP_INFO()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int count = BitConverter.ToInt32(temp, 0);
        i += 4;

        ITEM_FACTOR itemFactor;
        itemFactor = new ITEM_FACTOR();
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mIndex = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mDuplication = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mImprove = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mMelt = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketNumber = BitConverter.ToInt32(temp, 0);
        i += 4;

        itemFactor.mSocketInfo = new int[5];

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[0] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[1] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[2] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[3] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[4] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mExperience = BitConverter.ToInt32(temp, 0);
        i += 4;

        if (count != 12)
        {
            if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo, count))
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[count].Assign(itemFactor);
        }
        else // 무기
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.Assign(itemFactor);
    }

    /// <summary>
    /// Reads the shared item record and branches on type. Type 2 stores the avatar's own trade
    /// silver from mDuplication, and type 4 stores an item in the avatar's own trade slot. Types 6
    /// and 8 store nothing and hand the slot value and data to UITrade's target-side methods. Any
    /// other type is parsed and ignored.
    /// </summary>
    private void R_TRADE_INFO()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int count = BitConverter.ToInt32(temp, 0);
        i += 4;

        ITEM_FACTOR itemFactor;
        itemFactor = new ITEM_FACTOR();
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mIndex = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mDuplication = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mImprove = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mMelt = BitConverter.ToInt32(temp, 0);
        i += 4;

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketNumber = BitConverter.ToInt32(temp, 0);
        i += 4;

        itemFactor.mSocketInfo = new int[5];

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[0] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[1] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[2] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[3] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mSocketInfo[4] = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        itemFactor.mExperience = BitConverter.ToInt32(temp, 0);
        i += 4;

        if (2 == type) // 은화 갯수
        {
            // The value is stored before the refresh so the top menu and trade panel read the new
            // amount.
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney = itemFactor.mDuplication;
            try
            {
                // Both refreshes share one try block, so an exception from the top menu lookup
                // also skips the trade panel's silver update.
                UITopMenu TopScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
                if (null != TopScript)
                    TopScript.UpdateTopMenu();

                UITrade tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
                if (null != tempScript)
                    tempScript.UpdataSilverMoney();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else if (4 == type)
        {
            // An out-of-range slot skips the store, but the cart refresh below still runs.
            if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo, count))
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[count].Assign(itemFactor);

            try
            {
                UITrade tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
                if (null != tempScript)
                    tempScript.UpdataTradeCartItem();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else if (6 == type)
        {
            try
            {
                // The slot value is passed through unchanged together with the amount in
                // mDuplication, and nothing is written to the global record.
                UITrade tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
                if (null != tempScript)
                    tempScript.UpdateTargetSilverMoney(count, itemFactor.mDuplication);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else if (8 == type)
        {
            try
            {
                // The whole decoded item goes to the trade panel along with the slot value.
                UITrade tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
                if (null != tempScript)
                    tempScript.UpdateTargetTradeCartItem(count, itemFactor);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else { }
    }

    /// <summary>
    /// Reads a hotkey position at byte 8 and an item index at byte 12. The index is stored in
    /// mItemHotkeyInfo only when the position is in range, and no UI is refreshed.
    /// </summary>
    private void R_ITEM_HOTKEY_INFO()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int position = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;

        if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo, position))
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[position] = index;
    }

    /// <summary>
    /// Handles the reply after an item hotkey is used. It reads a type and a hotkey number, may
    /// start a potion cooldown, and always resets the item-use UI.
    /// </summary>
    private void R_USE_ITEM_HOTKEY_OK()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int number = BitConverter.ToInt32(temp, 0);
        i += 4;

        // The wait flag is cleared before anything else, so it is cleared on every path through
        // this handler.
        mWaitForItemPacket = false;

        //! 생명력 물약이랑 정신력 물약일 때 메세지 보내준다
        if (0 == type && IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo, number - 1))
        {
            // The hotkey number is 1-based, so number 1 reads slot 0, and the range check above
            // rejects 0 or less. A potion type of 1 or 2 for the stored item starts a 3-second
            // cooldown on the first player.
            int tempValue = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[number-1]);
            if (1 == tempValue || 2 == tempValue)
            {
                if (InGameManager.Instance != null)
                {
                    InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime = 3f;
                    InGameManager.Instance.Players[0].isCoolTime = true;
                }
            }
        }

        // This reset runs for every type, including when no cooldown was started.
        if (null != UIInGame.Instance)
            UIInGame.Instance.UIUseItem.Reset();
    }

    /// <summary>
    /// Does not write mItemHotkeyInfo. It hides the loading overlay and broadcasts event 6000 with
    /// the decoded position and item index, so listeners apply the change.
    /// </summary>
    private void R_SET_ITEM_HOTKEY_OK()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int position = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;

        mWaitForItemPacket = false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);

        BroadCastMessenger<int, int>.Broadcast(6000, position, index);

    }

    /// <summary>
    /// Works like R_ITEM_HOTKEY_INFO but stores into mSkillHotkeyInfo, again only when the position
    /// is in range.
    /// </summary>
    private void R_SKILL_HOTKEY_INFO()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int position = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;

        if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo, position))
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[position] = index;
    }

    /// <summary>
    /// Resets the skill buttons, broadcasts event 14 with no arguments, then hides the loading
    /// overlay.
    /// </summary>
    private void R_SET_SKILL_HOTKEY_OK()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int position = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;

        mWaitForItemPacket = false;

        if (null != UIInGame.Instance)
            UIInGame.Instance.UISkillBtns.Reset();
       
        try
        {
            // Exceptions from listeners are dropped here, so the loading overlay below is still
            // hidden.
            BroadCastMessenger.Broadcast(14);
        }
        catch (Exception e)
        {
            e.ToString();            
        }

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Reads an option index and value and stores the value in mCommunityOptionInfo when the index
    /// is in range. That new value is then pushed to the GameOptionSetting component on the option
    /// panel's second content object.
    /// </summary>
    private void R_SET_COMMUNITY_OPTION_INFO_OK()
    {
        int i;
        byte[] temp = new byte[4];

        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int value = BitConverter.ToInt32(temp, 0);
        i += 4;
        mWaitForItemPacket = false;

        if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo, index))
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[index] = value;

            if (null != UIController.Instance)
            {
                // The panel is updated only after a valid index has been stored. The overlay below
                // is hidden either way.
                UIOption optionScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();
                if (null != optionScript)
                    optionScript.uiObjContents[1].GetComponent<GameOptionSetting>().UpdataOptionData(index, value);
            }
        }

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Works like R_SET_COMMUNITY_OPTION_INFO_OK but targets mAutoHuntInfo and the
    /// AutoHuntingOptionSetting component on the option panel's third content object.
    /// </summary>
    private void R_SET_AUTO_HUNT_INFO_OK()
    {
        int i;
        byte[] temp = new byte[4];
        i = 8;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int index = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int value = BitConverter.ToInt32(temp, 0);
        i += 4;
        mWaitForItemPacket = false;

        if (IsIndexInRange(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo, index))
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[index] = value;

            if (null != UIController.Instance)
            {
                UIOption optionScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();
                if (null != optionScript)
                    optionScript.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>().UpdataOptionData(index, value);
            }
        }

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Stores a potion stat by type: 1 is life, 2 is mana, 3 is strength and 4 is wisdom. Any other
    /// type is ignored, and no UI is refreshed.
    /// </summary>
    private void R_POTION_STAT_INFO()
    {
        int i;
        byte[] temp = new byte[4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int value = BitConverter.ToInt32(temp, 0);
        i += 4;
   
        if (1 == type)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLifePotion = value;
        }
        else if (2 == type)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mManaPotion = value;
        }
        
        else if (3 == type)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrengthPotion = value;
        }
        else if (4 == type)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdomPotion = value;
        }
        else { }
    }

    /// <summary>
    /// Shows message 419 in black when type is 0 and message 420 in red for any other type. It
    /// plays UI sound 297 in both cases and hides the loading overlay.
    /// </summary>
    private void R_USE_INVENTORY_ITEM_OK()
    {
        int i;
        byte[] temp = new byte[4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int value = BitConverter.ToInt32(temp, 0);
        i += 4;

        mWaitForItemPacket = false;

        if (0 == type)
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(419), Color.black);
        else
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(420), Color.red);

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(297);

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Reads type, result and inventory index from bytes 8, 12 and 16. It shows message 396 when
    /// type is 0 and 397 otherwise, then refreshes one panel chosen by result, without touching the
    /// global avatar record.
    /// </summary>
    private void R_INVENTORY_TO_WORLD_OK()
    {
        int i;
        byte[] temp = new byte[4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int type = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int result = BitConverter.ToInt32(temp, 0);
        i += 4;
        Array.Copy(mRecvBuffer_1, i, temp, 0, 4);
        int inven_index = BitConverter.ToInt32(temp, 0);
        i += 4;

        mWaitForItemPacket = false;

        if (0 == type)
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(396), Color.white);
        else
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(397), Color.white);

        // Only -1 refreshes the top menu; any other result refreshes the character panel's
        // throw-away info instead.
        if (-1 == result) // 은화
        {
            try
            {
                UITopMenu TopScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
                if (null != TopScript)
                    TopScript.UpdateTopMenu();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        else
        {
            try
            {
                UICharacterPanel tempScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
                if (null != tempScript)
                    tempScript.Equipment.ItemThrowAwayInfo.UpdateThrowAwayItem();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Returns false for a null collection, a negative index, or an index at or past Count. For
    /// example, with Count 5, indexes 0 to 4 pass while 5 and -1 fail. Taking ICollection lets
    /// arrays and lists share one check.
    /// </summary>
    private static bool IsIndexInRange(System.Collections.ICollection items, int index)
    {
        return null != items && index >= 0 && index < items.Count;
    }
}
