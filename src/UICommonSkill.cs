/*
 * Fills skill buttons from the current avatar's skill table and forwards their clicks to
 * InputManager.ACT_SKILL. reset rebuilds commonSkillIndex with -1 in every slot, then
 * setCommonSkills stores qualifying skill ids and sets each slot's icon. A slot that is not filled
 * keeps -1, and a click still passes that -1 on.
 */
using UnityEngine;

public class UICommonSkill : MonoBehaviour
{
    public UISprite[] CommonSkills;
    private int[] commonSkillIndex;

    public void Initialize()
    {
        reset();
    }

    /// <summary>
    /// Initialize must run first, because commonSkillIndex is null before then and indexing it
    /// throws. The three handlers read slots 0 to 2, so CommonSkills needs at least three entries.
    /// </summary>
    public void OnClick_COMMONSKILL_0()
    {
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(commonSkillIndex[0]);
        }
    }

    public void OnClick_COMMONSKILL_1()
    {
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(commonSkillIndex[1]);
        }
    }

    public void OnClick_COMMONSKILL_2()
    {
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(commonSkillIndex[2]);
        }
    }

    private void setCommonSkills()
    {
        // mSkillInfo is a two-column array, so Length / 2 gives the row count; 8 entries give rows
        // 0 to 3. Row i fills slot i, so rows beyond the number of CommonSkills entries are
        // skipped.
        for (int i = 0; i < (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2f) && i < CommonSkills.Length; i++)
        {
            // Column 0 holds the skill id. Ids of 0 or below are skipped, so the slot stays -1.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] > 0)
            {
                // Only skills whose type info equals 1 take a slot. Any other skill leaves the
                // slot at -1 and its sprite unchanged.
                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 1)
                {
                    commonSkillIndex[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0];
                   // The icon name is found in three steps: skill id, then 2D data number, then
                   // icon index, then sprite name.
                   string spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(commonSkillIndex[i])));
                    CommonSkills[i].spriteName = spriteName;
                }
            }
        }
    }

    private void reset()
    {
        commonSkillIndex = new int[CommonSkills.Length];
        for (int i = 0; i < commonSkillIndex.Length; i++)
        {
            commonSkillIndex[i] = -1;
        }

        setCommonSkills();
    }
}
