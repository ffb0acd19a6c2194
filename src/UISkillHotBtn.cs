/*
 * Drives one skill hotkey button. Initialize binds a slot index and a skill index, then sets up
 * the icon, the collider and the overlays. A click fires the skill through InputManager and shows
 * a deactive overlay that Update drains. A hold runs in two stages in Update: a delay that counts
 * delayDeltaT up to delayT, then SkillBgSpr filling to 1. After that, the slot index is passed to
 * UISkillBtns.SetActiveWeaponSkillLists. OnPressed and OnReleased set the isPressed flag that
 * Update reads.
 */
using UnityEngine;

public class UISkillHotBtn : MonoBehaviour
{
    public UISprite SkillDeActiveBgSpr;
    public UISprite SkillBgSpr;
    public UISprite SkillSpr;
    public BoxCollider BoxCollider;

    bool isPressed;
    int currSkillIndex;
    int currSkillSlotIndex;

    /// <summary>
    /// False during the delay stage of a hold, true during the fill stage.
    /// </summary>
    bool activatePressedEffect;

    float deltaT = 0.0f;
    float delayT = 0.0f;
    float delayDeltaT = 0.0f;

    bool deActiveSkillEffect;

    void Update()
    {
        // A slot without a skill keeps its deactive overlay full and skips all press handling.
        if (currSkillIndex <= 0)
        {
            SkillDeActiveBgSpr.fillAmount = 1.0f;
            return;
        }

        // The deactive overlay drains only while not held; at GLOBAL_DELTA_T 1 it empties in one
        // second, then refills to 1 and hides.
        if (deActiveSkillEffect && !isPressed && null != SkillDeActiveBgSpr)
        {
            SkillDeActiveBgSpr.fillAmount -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

            if (SkillDeActiveBgSpr.fillAmount <= 0.0f)
            {
                SkillDeActiveBgSpr.fillAmount = 1.0f;
                setDeActiveSkillBgSpr(false);
            }
        }

        if (isPressed)
        {
            if (null == SkillBgSpr)
            {
                return;
            }

            if (!activatePressedEffect)
            {
                // With delayT at 1 from reset and GLOBAL_DELTA_T at 1, the fill stage starts after
                // about one second of holding.
                delayDeltaT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

                if (delayT <= delayDeltaT)
                {
                    deltaT = 1.0f;
                    delayDeltaT = 0.0f;
                    setSkillBgSprFillAmount(0.0f);
                    activatePressedEffect = true;
                }
            }
            else
            {
                SkillBgSpr.fillAmount += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

                // When the fill completes, the hold state is cleared, so another press is needed
                // to trigger it again.
                if (SkillBgSpr.fillAmount >= 1.0f)
                {
                    delayT = 1.0f;
                    delayDeltaT = 0.0f;
                    isPressed = false;
                    setSkillBgSprFillAmount(0.0f);
                    activatePressedEffect = false;

                    if (null != UIInGame.Instance)
                    {
                        UIInGame.Instance.UISkillBtns.SetActiveWeaponSkillLists(currSkillSlotIndex);
                    }
                }
            }
        }
        else
        {
            // When not held, the state returns to the delay stage, so the next hold starts from
            // the beginning.
            deltaT = 1.0f;
            delayDeltaT = 0.0f;
            setSkillBgSprFillAmount(0.0f);
            activatePressedEffect = false;
        }
    }

    public void Initialize(int index, int skillIndex)
    {
        currSkillSlotIndex = index;
        currSkillIndex = skillIndex;
        reset();
        setSkillSpr(index, skillIndex);
    }

    public void OnClickSkillBtnAction()
    {
        // A click while isPressed is true does nothing.
        if (isPressed)
        {
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        isPressed = false;
        setSkillBgSprFillAmount(1.0f);

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(currSkillIndex);
        }
        setDeActiveSkillBgSpr(true);
    }

    /// <summary>
    /// Same as a click but without the sound or the isPressed guard; isActive decides whether the
    /// deactive overlay shows.
    /// </summary>
    public void SetSkillBgActive(bool isActive)
    {
        isPressed = false;
        setSkillBgSprFillAmount(1.0f);

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(currSkillIndex);
        }
        setDeActiveSkillBgSpr(isActive);
    }

    public void Reset()
    {
        if (null != SkillSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillSpr.gameObject);
        }

        reset();
    }

    public void OnPressed()
    {
        isPressed = true;
        setSkillBgSprFillAmount(1.0f);
    }

    public void OnReleased()
    {
        isPressed = false;
        setSkillBgSprFillAmount(1.0f);
    }

    void setSkillBgSprFillAmount(float t)
    {
        if (null != SkillBgSpr)
        {
            SkillBgSpr.fillAmount = t;
        }
    }

    void setSkillSpr(int index, int skillIndex)
    {
        // With no skill, the icon is hidden, the collider is disabled so clicks are not received,
        // and the deactive overlay is shown.
        if (skillIndex <= 0)
        {
            if (null != SkillSpr)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillSpr.gameObject);
            }

            setEnableBoxCollider(false);
            setDeActiveSkillBgSpr(true);
            return;
        }

        // Icon lookup chain: skill index to 2D data number, then to icon index, then to sprite
        // name.
        var spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(
            S03_DATA_OBJECT.Instance.GetSKillIconIndex(
            S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIndex)));

        if (null != SkillSpr)
        {
            SkillSpr.spriteName = spriteName;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SkillSpr.gameObject);
        }

        setEnableBoxCollider(true);
        setDeActiveSkillBgSpr(false);
    }

    void setEnableBoxCollider(bool isActive)
    {
        if (null != BoxCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, BoxCollider);
        }
    }

    void setDeActiveSkillBgSpr(bool isActive)
    {
        // The flag mirrors the overlay's visibility, so Update drains only a shown overlay.
        deActiveSkillEffect = isActive;

        if (null != SkillDeActiveBgSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SkillDeActiveBgSpr.gameObject);
        }
    }

    /// <summary>
    /// Clears the press state, sets the delay back to 1, fills SkillBgSpr, hides the deactive
    /// overlay and disables the collider; setSkillSpr turns the collider back on when a skill is
    /// bound.
    /// </summary>
    void reset()
    {
        isPressed = false;
        delayT = 1.0f;
        delayDeltaT = 0.0f;
        activatePressedEffect = false;
        setSkillBgSprFillAmount(1.0f);
        deActiveSkillEffect = false;
        setDeActiveSkillBgSpr(false);
        setEnableBoxCollider(false);
    }
}
