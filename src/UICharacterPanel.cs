/*
 * Runs a character panel with three tabs (equipment, stat, skill) that share one selected-step
 * value and switch which contents object is shown. Initialize must run first: it resets the step
 * to -1, sets the menu labels and caches the three contents components by index. ActivateUI resets
 * every contents object and then selects step 0. Each real step change plays a sound, swaps the
 * tab button variants, sets the character camera (on only for equipment) and shows only that
 * step's contents.
 */
using UnityEngine;

public class UICharacterPanel : UIObj
{
    public UILabel EquipMentMenuLabel;
    public UILabel StatMenuLabel;
    public UILabel SkillLabel;

    /// <summary>
    /// Index 0 of each button array is the tweened variant shown when that tab is selected, and
    /// index 1 is shown when it is not, so each array needs at least two entries.
    /// </summary>
    public GameObject[] EquipButton;
    public GameObject[] StatButton;
    public GameObject[] SkillButton;

    private UIEquiment_new equipMentContents = null;
    private UIStat statContents = null;
    private UISkill skillContents = null;



    /// <summary>
    /// Holds -1 after reset, so the first changeStep to any step still runs doActive.
    /// </summary>
    private int currActiveStep;    //  0 = Equipment, 1 = Stat, 2 = Skill



    //--------------  Get Function-------------
    public UIEquiment_new Equipment { get { return equipMentContents; } }
    public UIStat Stat { get { return statContents; } }
    public UISkill Skill { get { return skillContents; } }
    

    //__________________________________________________
    //--------------  Event Function-------------
    public void OnClickEquipMenu()
    {
        changeStep(0);
    }
    public void OnClickStatMenu()
    {
        changeStep(1);
    }
    public void OnClickSkillMenu()
    {
        changeStep(2);
    }


    /// <summary>
    /// Slot selection is dropped unless the equipment tab is the current step.
    /// </summary>
    public void SetSelectEquipSlot(int currSelectSlotIndex)
    {
        if (0 != currActiveStep)
        {
            return;
        }
        if (null != equipMentContents)
        {
            equipMentContents.OnSelectSlotItem(currSelectSlotIndex);
        }
    }

    public void UpdateCharacterData()
    {
        if (null != statContents)
        {
            statContents.UpDataStatData();
        }
    }

    /// <summary>
    /// The camera is turned back on only when the equipment tab is showing on an active panel, but
    /// the equipment contents are refreshed in every case.
    /// </summary>
    public void UpdateEquipmentInfo()
    {
        if ( 0 == currActiveStep && this.gameObject.activeSelf && null != InGameManager.Instance)
        {
            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(true);
        }
        
        if (null != equipMentContents)
        {
            equipMentContents.UpdateEquipmentData();
        }
    }



    //__________________________________________________
    //--------------  UIObj  Override Function-------------
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

        reset();

        // Contents indices 0, 1 and 2 must match the step numbers used by changeStep, because
        // ActiveUIObjContentsOnlyOne is given the step value directly.
        equipMentContents = FindCurrentActiveUIContents(0).GetComponent<UIEquiment_new>();
        statContents = FindCurrentActiveUIContents(1).GetComponent<UIStat>();
        skillContents = FindCurrentActiveUIContents(2).GetComponent<UISkill>();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }


    public override void ActivateUI()
    {
        setactivate(true);

        if (null != equipMentContents)
        {
            equipMentContents.Reset(0);
        }

        if (null != statContents)
        {
            statContents.Reset(0);
        }

        if (null != skillContents)
        {
            skillContents.Reset(0);
        }

        if (null != InGameManager.Instance)
        {
            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(true);
        }

        // If the panel was left on step 0 before, changeStep returns early, so no sound plays and
        // the button states stay as they were.
        changeStep(0);

        base.ActivateUI();
    } 

    public override void DeActivateUI()
    {
        // The camera is turned off before the panel is hidden.
        if (null != InGameManager.Instance)
        {
            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        }


        setactivate(false);
        
        base.DeActivateUI();
    }





    //__________________________________________________
    //--------------  Function-------------
    private void changeStep( int nextStep)
    {
        // Clicking the tab that is already selected does nothing, including no sound.
        if (currActiveStep == nextStep)
        {
            return;
        }

        currActiveStep = nextStep;
        doActive(currActiveStep);
    }

    /// <summary>
    /// For a value outside 0 to 2, the sound still plays and the contents call still runs, but no
    /// buttons or camera change. Unlike ActivateUI, this path uses InGameManager.Instance without a
    /// null check.
    /// </summary>
    private void doActive(int activeStep)
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // For example, step 1 hides EquipButton[0] and SkillButton[0], shows their [1] variants,
        // shows StatButton[0] and hides StatButton[1].
        if (0 == activeStep)
        {
            OnButtonSetActive(EquipButton[0], true);
            EquipButton[1].SetActive(false);
            OnButtonSetActive(StatButton[0], false);
            StatButton[1].SetActive(true);
            OnButtonSetActive(SkillButton[0], false);
            SkillButton[1].SetActive(true);

            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(true);
        }
        else if (1 == activeStep)
        {
            OnButtonSetActive(EquipButton[0], false);
            EquipButton[1].SetActive(true);
            OnButtonSetActive(StatButton[0], true);
            StatButton[1].SetActive(false);
            OnButtonSetActive(SkillButton[0], false);
            SkillButton[1].SetActive(true);

            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        }
        else if (2 == activeStep)
        {
            OnButtonSetActive(EquipButton[0], false);
            EquipButton[1].SetActive(true);
            OnButtonSetActive(StatButton[0], false);
            StatButton[1].SetActive(true);
            OnButtonSetActive(SkillButton[0], true);
            SkillButton[1].SetActive(false);


            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        }


        ActiveUIObjContentsOnlyOne(activeStep);
    }

    private void setMenuEquipLabel()
    {
        if (null != EquipMentMenuLabel)
        {
            UtilitySetting.SET_LABEL(EquipMentMenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(121), Color.white);
        }
    }

    private void setMenuStatLabel()
    {
        if (null != StatMenuLabel)
        {
            UtilitySetting.SET_LABEL(StatMenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(122), Color.white);
        }
    }

    private void setMenuSkillLabel()
    {
        if (null != SkillLabel)
        {
            UtilitySetting.SET_LABEL(SkillLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(123), Color.white);
        }
    }

    /// <summary>
    /// A null object is ignored. Without a TweenPosition the object is only toggled.
    /// </summary>
    private void OnButtonSetActive( GameObject obj, bool isActive )
    {
        if( null == obj)
        {
            return;
        }

        TweenPosition motion = obj.GetComponent<TweenPosition>();
        if( null == motion)
        {
            obj.gameObject.SetActive(isActive);
            return;
        }


        obj.gameObject.SetActive(isActive);

        // Showing restarts the tween from its start. Hiding stops it and puts the object at the
        // tween's from value, so the next show begins from the same place.
        if( isActive )
        {
            motion.enabled = true;
            motion.ResetToBeginning();
        }
        else
        {
            motion.enabled = false;
            obj.transform.position = motion.from;
        }

    }

    /// <summary>
    /// Only the stat and equipment labels are set here, and the panel is left hidden until
    /// ActivateUI runs.
    /// </summary>
    private void reset()
    {
        currActiveStep = -1;
        InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        setMenuStatLabel();
        setMenuEquipLabel();

        setactivate(false);
    }
}
