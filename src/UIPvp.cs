/*
 * Drives the PvP overlay: a countdown label, and sets of the PvpSpr sprites for the start,
 * victory, lose and end states. Sprite 2 is shown in every result state; 0 and 3 are victory, 1
 * and 4 are lose, 5 is start and 6 is end. Victory and lose set a flag that makes Update run two
 * timers. After pvpEndDelayT the overlay switches to the end state, and after pvpCompleteEndDelayT
 * more it calls reset, which hides everything. SetActivateSTART and reset restore both timers to 3
 * and 1.
 */
using UnityEngine;

public class UIPvp : MonoBehaviour
{
    /// <summary>
    /// Indices 0 to 6 are read directly, so the array needs at least seven entries.
    /// </summary>
    public UISprite[] PvpSpr;
    public UILabel CntLabel;

    bool isActiveEndtPvp;
    float pvpEndDelayT;
    float pvpCompleteEndDelayT;

    void Update()
    {
        if (!this.isActiveEndtPvp)
        {
            return;
        }

        // The timer is scaled by UtilitySetting.GLOBAL_DELTA_T. With a scale of 1 at 60 frames per
        // second, the 3-second delay lasts about 180 frames.
        this.pvpEndDelayT -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

        // Once the first timer reaches zero it is held at 0, and SetActivateEND(true) runs every
        // frame while the second timer counts down. Each of those calls also clears the global
        // target indices.
        if (this.pvpEndDelayT <= 0.0f)
        {
            this.pvpEndDelayT = 0.0f;
            SetActivateEND(true);

            this.pvpCompleteEndDelayT -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

            if (this.pvpCompleteEndDelayT <= 0.0f)
            {
                // reset clears isActiveEndtPvp, so Update returns early from then on until victory
                // or lose arms it again.
                reset();
            }
        }
    }

    public void Initialize()
    {
        // 초기화.
        initialize();
    }

    /// <summary>
    /// Hides every result sprite, then shows the number only when isActive is true. For example, a
    /// count of 3 shows "3".
    /// </summary>
    public void SetActiveCount(bool isActive, int count)
    {
        for (var i = 0; i < PvpSpr.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[i].gameObject);
        }

        setCntLabel(isActive, count);

        setActive(isActive);
    }

    /// <summary>
    /// isActive affects only the root object; the sprites are set regardless of its value.
    /// </summary>
    public void SetActivateVICTORY (bool isActive)
    {
        setCntLabel(false, 0);

        if (null != PvpSpr)
        {
            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[0].gameObject);
            }
            
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }

            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[3].gameObject);
            }

            // ------------------------------------------//

            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[1].gameObject);
            }

            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }

            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }

            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }
        }

        // Arms Update's countdown. The timers are not restored here, so they keep the values left
        // by the last SetActivateSTART or reset.
        this.isActiveEndtPvp = true;

        // 활성화.
        setActive(isActive);
    }

    public void SetActivateLOSE(bool isActive)
    {
        setCntLabel(false, 0);

        if (null != PvpSpr)
        {
            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[1].gameObject);
            }

            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }

            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[4].gameObject);
            }

            // -------------------------------------//

            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[0].gameObject);
            }

            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }

            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }

            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }
        }

        // Arms the same countdown as victory, using whatever timer values are currently stored.
        this.isActiveEndtPvp = true;

        // 활성화.
        setActive(isActive);
    }

    public void SetActivateSTART(bool isActive)
    {
        // Restores both delays so that a later victory or lose waits the full 3 seconds plus 1
        // second before the overlay resets.
        this.pvpEndDelayT = 3.0f;
        this.pvpCompleteEndDelayT = 1.0f;

        setCntLabel(false, 0);

        if (null != PvpSpr)
        {
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }

            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[5].gameObject);
            }

            // -------------------------------------//

            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[0].gameObject);
            }

            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[1].gameObject);
            }

            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }

            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }

            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }
        }

        // Disarms the countdown so that Update does nothing during the match.
        this.isActiveEndtPvp = false;

        // 활성화.
        setActive(isActive);
    }

    public void SetActivateEND(bool isActive)
    {
        setCntLabel(false, 0);

        if (null != PvpSpr)
        {
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }

            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[6].gameObject);
            }

            // -------------------------------------//

            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[0].gameObject);
            }

            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[1].gameObject);
            }

            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }

            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }

            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }
        }

        // Entering the end state clears both target indices on S01_GLOBAL_OBJECT.Instance to -1.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = -1; // 타겟 인텍스를 -1로 초기화 해준다.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = -1;
        
        // 활성화.
        setActive(isActive);
    }

    public void Reset()
    {
        reset();
    }

    void initialize()
    {
        reset();
    }

    void setCntLabel(bool isActive, int cnt)
    {
        if (null != CntLabel)
        {
            // The text is set even when the label is about to be hidden.
            UtilitySetting.SET_LABEL(this.CntLabel, cnt.ToString(), Color.white);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.CntLabel.gameObject);
        }
    }

    void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
    }

    /// <summary>
    /// Both Initialize and Reset lead here. It restores the timers, hides the label and all
    /// sprites, disarms Update and hides the root object.
    /// </summary>
    void reset()
    {
        this.pvpEndDelayT = 3.0f;
        this.pvpCompleteEndDelayT = 1.0f;

        setCntLabel(false, 0);

        this.isActiveEndtPvp = false;

        for (var i = 0; i < PvpSpr.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[i].gameObject);
        }

        setActive(false);
    }
}
