/*
 * Shows the outcome of an item enhancement, level-up or melt. Each SetInfo variant reads the
 * item's current state from the avatar (sub weapon, equipped slot or inventory slot) and writes
 * the item name plus before and after values into the labels. It then plays the success or failure
 * effects and returns the item it read. On failure, SetResult greys the icon and cover and hides
 * the book light. InitSet reverses these changes, and CloseResult runs it before hiding the
 * object, so each result starts from neutral visuals.
 */
using UnityEngine;

public class UIInven_EffectEnhance : MonoBehaviour 
{

    public UILabel LBText_Large_Text;
    public UILabel LBLarge_Value_1;
    public UILabel LBLarge_Value_2;

    public UISprite BookCover;
    public TweenAlpha BookLight;
    public TweenPosition ItemIcon;

    public UISprite SuccessEff;
    public TweenScale FailEff;


    /// <summary>
    /// Picks the sub weapon when both flags are set, the equipped slot when only isEquip is set,
    /// and otherwise the inventory slot. prevItemInfo supplies the before value.
    /// </summary>
    public ITEM_FACTOR SetInfo(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon) {
        ITEM_FACTOR returnItem;
        if (isEquip) {
            if (isSubWeapon) {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        }
        else {
            returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        //레이블 부분
        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(returnItem.mIndex);
        // Both improve values are scaled by EHANCE_MULTIPLE_VALUE, so improve 2 to 3 shows 2 and 3
        // times that constant.
        SetLevel(
            prevItemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE,
            returnItem.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE,
            isSuccess
        );
        //연출 부분
        SetResult(isSuccess);
        return returnItem;
    }

    //레벨 업
    public ITEM_FACTOR SetInfo_Upward(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon) {
        // Uses the same item lookup as SetInfo. The labels instead show the item-data level plus
        // the GetAvatarLevelDesc text; adding that text turns each value into a string, which
        // selects the string SetLevel overload.
        ITEM_FACTOR returnItem;
        if (isEquip) {
            if (isSubWeapon) {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        }
        else {
            returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        //레이블 부분
        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(returnItem.mIndex);
        //강화 레벨만 표시하면 됨.
        SetLevel(
            S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(prevItemInfo.mIndex) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(prevItemInfo.mIndex)),
            S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(returnItem.mIndex) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(returnItem.mIndex)),
            isSuccess
        );

        //이펙트 부분
        SetResult(isSuccess);
        return returnItem;
    }

    //용해 
    public ITEM_FACTOR SetInfo_Melt(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon) {
        // Uses the same lookup, and the labels show raw mMelt values with no scaling.
        ITEM_FACTOR returnItem;
        if(isEquip) {
            if(isSubWeapon) {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else {
                returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        } else {
            returnItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        //레이블 부분
        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(returnItem.mIndex);
        //강화 레벨만 표시하면 됨.
        SetLevel(
            prevItemInfo.mMelt,
            returnItem.mMelt,
            isSuccess
        );

        //이펙트 부분
        SetResult(isSuccess);
        return returnItem;
    }

    /// <summary>
    /// Success restarts the book light and icon tweens from their beginning and shows the success
    /// effect. Failure tints the icon and cover grey, restarts the fail scale tween and hides the
    /// book light.
    /// </summary>
    void SetResult(bool isSuccess) {

        if (isSuccess){
            //티빙 컴포넌트 활성화
            BookLight.enabled = true;
            BookLight.ResetToBeginning();

            ItemIcon.enabled = true;
            ItemIcon.ResetToBeginning();

            SuccessEff.gameObject.SetActive(true);
        }else{
            //아이콘 색 조정
            ItemIcon.GetComponent<UISprite>().color = new Color32(178 , 178 , 178 , 255);
            //책 커버 색 조종
            BookCover.color = new Color32(178, 178, 178, 255);

            FailEff.enabled = true;
            FailEff.ResetToBeginning();

            BookLight.gameObject.SetActive(false);
            FailEff.gameObject.SetActive(true);
			
        }
    }

    /// <summary>
    /// Restores the visuals before hiding, so the next result does not inherit a grey tint or a
    /// moved icon.
    /// </summary>
    public void CloseResult() {
        InitSet();
        BroadCastMessenger.Broadcast(BroadCastEventType.UPDATE_AVATAR_INFO);
        this.gameObject.SetActive(false);
		
    }

    /// <summary>
    /// Returns the icon and cover to white and shows the book light again. It stops all three
    /// tweens, moves the icon back to its tween's start position and hides both effects.
    /// </summary>
    void InitSet() {
        //아이템 아이콘 색 조종
        ItemIcon.GetComponent<UISprite>().color = Color.white;
        //커버 색 조종
        BookCover.color = Color.white;

        BookLight.gameObject.SetActive(true);
        //빛 이펙트 비활성화
        BookLight.enabled = false;

        //티빙 애니메이션 
        ItemIcon.enabled = false;

        FailEff.enabled = false;

        //아이템 포지션 초기화
        ItemIcon.transform.localPosition = ItemIcon.from;
        
        //성공, 실패 이펙트 비활성화
        SuccessEff.gameObject.SetActive(false);
        FailEff.gameObject.SetActive(false);
    }



    /*-----------------------------------
    레벨 부분
    -------------------------------------*/

    void SetLevel(int prevLevel, int afterLevel, bool isSuccess) {
        // The after value is wrapped in an NGUI color tag, with different tags for success and
        // failure, while the before value stays plain.
        LBLarge_Value_1.text = string.Format("{0}" , prevLevel);

        if (isSuccess){
            LBLarge_Value_2.text = string.Format("[FFF392FF]{0}[-]" , afterLevel);
        }else{
            LBLarge_Value_2.text = string.Format("[9C9C9CFF]{0}[-]",afterLevel);
        }
    }

    /// <summary>
    /// String variant used by SetInfo_Upward, where each level is already combined with its
    /// description text.
    /// </summary>
    void SetLevel(string prev , string after, bool isSuccess) {
        LBLarge_Value_1.text = string.Format("{0}", prev);

        if (isSuccess){
            LBLarge_Value_2.text = string.Format("[FFF392FF]{0}[-]" , after);
        }else{
            LBLarge_Value_2.text = string.Format("[9C9C9CFF]{0}[-]",after);
        }
    }

    
}
