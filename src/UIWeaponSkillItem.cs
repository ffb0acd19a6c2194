/*
 * One row in the weapon skill scroll view: it stores its row index and skill index, and sets its
 * icon by mapping skill index to 2D data number, then to icon index, then to sprite name. On
 * selection it passes the skill index to the UIWeaponSkillList reached through the parent
 * UIWeaponScrollView.
 */
using UnityEngine;

public class UIWeaponSkillItem : MonoBehaviour
{
    public UISprite WeaponSkillIcon;

    int currSkillIndex;
    int currItemIndex;

    public void SetWeaponSkillData(int index, int currentSkillIndex)
    {
        currItemIndex = index;
        currSkillIndex = currentSkillIndex;

        if (null != WeaponSkillIcon)
        {
            WeaponSkillIcon.spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(currentSkillIndex)));

        }
    }

    public void OnSelectCurrSkill()
    {
        if (null != transform.parent)
        {
            transform.parent.GetComponent<UIWeaponScrollView>().GetSkillListPanel().OnSelectCurrWeaponSkill(currSkillIndex);
        }
    }
}
