/*
 * Builds and shows the skills a hotkey slot can switch to. reset collects skill indexes that pass
 * type and tribe checks from the current avatar's mSkillInfo, without duplicates. It then sizes
 * the scroll view to that count and hides the panel. SetActivate records which slot is being
 * changed and shows or hides the panel; a chosen skill is registered to that slot through
 * UISkillBtns.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWeaponSkillList : MonoBehaviour
{
    public UIWeaponScrollView ScrollView;

    List<int> weaponSkillList;
    /// <summary>
    /// Slot being changed; -1 when none, as set by reset and by the exit button.
    /// </summary>
    int currTryChangeSkillSlotIndex;

    public void Initialize()
    {
        initialize();
    }


    public void SetActivate(int tryChangeSkillSlotIndex, bool isActive)
    {
        currTryChangeSkillSlotIndex = tryChangeSkillSlotIndex;
        setActivate(isActive);
    }

    /// <summary>
    /// Out-of-range rows return -1: with 3 skills, rows 0 to 2 map to skills and row 3 gives -1.
    /// </summary>
    public int GetSkillDataIndex(int itemIndex)
    {
        if (itemIndex < 0)
        {
            return -1;
        }

        if (itemIndex >= weaponSkillList.Count)
        {
            return -1;
        }

        return weaponSkillList[itemIndex];
    }

    public void OnSelectCurrWeaponSkill(int currSkillIndex)
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UISkillBtns.SetRetistrationSkill(currTryChangeSkillSlotIndex, currSkillIndex);
        }
    }

    public void OnClickExitBtn()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        currTryChangeSkillSlotIndex = -1;
        setActivate(false);
    }

    public bool IsActiveState()
    {
        return this.gameObject.activeSelf;
    }

    public void Reset()
    {
        reset();
    }

    void initialize()
    {
        // reset calls Contains and Add on this list, so it is created before reset runs.
        weaponSkillList = new List<int>();

        reset();
    }

    void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    void reset()
    {
        currTryChangeSkillSlotIndex = -1;

        if (null != weaponSkillList)
        {
            weaponSkillList.Clear();
        }

        // Length / 2 is the row count when mSkillInfo has two columns, so 20 elements give 10
        // rows; column 0 holds the skill index, and 0 or below is skipped.
        for (int i = 0; i < (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2); ++i)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] <= 0)
            {
                continue;
            }

            // Only type 2 skills are kept; among them, tribe value 1 always passes, and any other
            // value must equal FindCurrCharacterSkillTribeCondition(1, i).
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 2)
            {
                if (S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) != 1 &&
                    UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))
                {
                    continue;
                }

                if (false == weaponSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))
                {
                    weaponSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                }
            }
        }

        if (null != ScrollView)
        {
            ScrollView.Initialize(weaponSkillList.Count);
        }

        // The panel is hidden after every reset, until SetActivate shows it.
        setActivate(false);
    }
}
