/*
 * Drives an options panel with six settings: shadow, effect, a three-level environment quality,
 * effect sound, background music and push. Each click handler plays a click sound, reads the
 * stored value from OptionData.Instance.OptionSetting, and passes its negation, or a fixed level
 * for environment, to a matching setter. Every setter does the same steps in order: it repaints
 * the button sprite and button text, writes the value, and saves it. Some setters then apply the
 * value at once, through InGameManager for shadow and environment, or by playing or stopping
 * background music. InitializeContents first fills the static text, then replays each stored value
 * through these same setters.
 */
using UnityEngine;

public class DefaultOptionSetting : UIObjContents
{
    /// <summary>
    /// Title labels, one per option. Each use is null-checked, so any label may be left unassigned
    /// in the scene and is then skipped.
    /// </summary>
    public UILabel                          ShadowLabel;
    public UILabel                          EffectLabel;
    public UILabel                          EnviromentLabel;
    public UILabel                          EffectSoundLabel;
    public UILabel                          BgmSoundLabel;
    public UILabel                          PushLabel;

    /// <summary>
    /// Description labels, filled from the message table with white text.
    /// </summary>
    public UILabel                          ShadowDescLabel;
    public UILabel                          EffectDescLabel;
    public UILabel                          EnviromentDescLabel;
    public UILabel                          EffectSoundDesclabel;
    public UILabel                          BgmSoundDescLabel;
    public UILabel                          PushDescLabel;

    /// <summary>
    /// Button captions that switch between the active message and the close message as the option
    /// turns on or off.
    /// </summary>
    public UILabel                          ShadowBtnLabel;
    public UILabel                          EffectBtnLabel;
    public UILabel                          EnviromentBtnLabel;
    public UILabel                          EffectSoundBtnLabel;
    public UILabel                          BgmSoundBtnLabel;
    public UILabel                          PushBtnLabel;

    /// <summary>
    /// Button backgrounds whose sprite name is swapped between blue for on and red for off.
    /// </summary>
    public UISprite                         ShadowBtnBGSpr;
    public UISprite                         EffectBtnBGSpr;
    /// <summary>
    /// Environment quality uses three buttons instead of one toggle; exactly one of them is blue
    /// for levels 0, 1 and 2.
    /// </summary>
    public UISprite                         EnviromentBtnBGSprLOW;
    public UISprite                         EnviromentBtnBGSprMIDDLE;
    public UISprite                         EnviromentBtnBGSprHIGH;
    public UISprite                         EffectSoundBtnBGSpr;
    public UISprite                         BgmSoundBtnBGSpr;
    public UISprite                         PushBtnBGSpr;

    /// <summary>
    /// The toggle reads the saved value rather than the sprite, so each click flips whatever was
    /// last stored.
    /// </summary>
    public void OnClickShadowEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setShadowOptionEnable(!OptionData.Instance.OptionSetting.GetEnableShadow());
    }

    public void OnClickEffectEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setEffectOptionEnable(!OptionData.Instance.OptionSetting.GetEnableEffect());
    }

    /// <summary>
    /// The environment buttons pass a fixed level instead of toggling. Clicking the level already
    /// shown applies and saves it again.
    /// </summary>
    public void OnClickEnviromentEnableLow()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setEnviromentEnable(0);
    }

    public void OnClickEnviromentEnableMiddle()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setEnviromentEnable(1);
    }

    public void OnClickEnviromentEnableHigh()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setEnviromentEnable(2);
    }

    public void OnClickEffectSoundEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setEffectSoundOptionEnable(!OptionData.Instance.OptionSetting.GetEnableEffectSound());
    }

    public void OnClickBgmSoundEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setBgmSoundOptionEnable(!OptionData.Instance.OptionSetting.GetEnableBgmSound());
    }

    public void OnClickPushEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_UI_EFFECT_SOUND_LIST.CLICK_TITLE_PAGE_BTN);

        setPushOptionEnable(!OptionData.Instance.OptionSetting.GetEnablePush());
    }

    /// <summary>
    /// initialize runs before the base class initialization, so labels and sprites are already set
    /// when the base logic runs.
    /// </summary>
    public override void InitializeContents()
    {
        initialize();

        base.InitializeContents();
    }

    /// <summary>
    /// The type argument is not used. The local reset runs, then base.Reset is called with its own
    /// default.
    /// </summary>
    public override void Reset(int type = (int)E_RESET_TYPE.RESET_ALL)
    {
        reset();

        base.Reset();
    }

    /// <summary>
    /// Labels come first, and the setters then overwrite the button captions from the same stored
    /// values. Because every setter also saves, opening the panel saves the settings six times. It
    /// also pushes shadow and environment to InGameManager and starts or stops background music.
    /// </summary>
    void initialize()
    {
        setShadowOptionLabel();
        setEffectOptionLabel();
        setEnviromentOptionLabel();
        setEffectSoundOptionLabel();
        setBgmSoundOptionLabel();
        setPushOptionLabel();

        // Replaying the stored values makes the sprites, captions and live game state match the
        // saved settings.
        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            setShadowOptionEnable(OptionData.Instance.OptionSetting.GetEnableShadow());
            setEffectOptionEnable(OptionData.Instance.OptionSetting.GetEnableEffect());
            setEnviromentEnable(OptionData.Instance.OptionSetting.GetEnableEnviromentEffect());
            setEffectSoundOptionEnable(OptionData.Instance.OptionSetting.GetEnableEffectSound());
            setBgmSoundOptionEnable(OptionData.Instance.OptionSetting.GetEnableBgmSound());
            setPushOptionEnable(OptionData.Instance.OptionSetting.GetEnablePush());
        }
    }

    /// <summary>
    /// Each label method fills the title and description from message ids. The caption comes from
    /// the stored state through setBtnEnableLabel.
    /// </summary>
    void setShadowOptionLabel()
    {
        if (null != ShadowLabel)
        {
            UtilitySetting.SET_LABEL(ShadowLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_SHADOW_L), Color.white);
        }

        if (null != ShadowDescLabel)
        {
            UtilitySetting.SET_LABEL(ShadowDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_SHADOW_DESC), Color.white);
        }

        if (null != ShadowBtnLabel)
        {
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableShadow(), ShadowBtnLabel);
        }
    }

    void setEffectOptionLabel()
    {
        if (null != EffectLabel)
        {
            UtilitySetting.SET_LABEL(EffectLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_EFFECT_L), Color.white);
        }

        if (null != EffectDescLabel)
        {
            UtilitySetting.SET_LABEL(EffectDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_EFFECT_DESC), Color.white);
        }

        if (null != EffectBtnLabel)
        {
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableEffect(), EffectBtnLabel);
        }
    }

    /// <summary>
    /// Environment sets no text here; its state is shown only by its three button sprites.
    /// </summary>
    void setEnviromentOptionLabel()
    {
    }

    void setEffectSoundOptionLabel()
    {
        if (null != EffectSoundLabel)
        {
            UtilitySetting.SET_LABEL(EffectSoundLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_EFFECT_SOUND_L), Color.white);
        }

        if (null != EffectSoundDesclabel)
        {
            UtilitySetting.SET_LABEL(EffectSoundDesclabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_EFFECT_SOUND_DESC), Color.white);
        }

        if (null != EffectSoundBtnLabel)
        {
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableEffectSound(), EffectSoundBtnLabel);
        }
    }

    void setBgmSoundOptionLabel()
    {
        if (null != BgmSoundLabel)
        {
            UtilitySetting.SET_LABEL(BgmSoundLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_BGM_SOUND_L), Color.white);
        }

        if (null != BgmSoundDescLabel)
        {
            UtilitySetting.SET_LABEL(BgmSoundDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_BGM_SOUND_DESC), Color.white);
        }

        if (null != BgmSoundBtnLabel)
        {
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableBgmSound(), BgmSoundBtnLabel);
        }
    }

    void setPushOptionLabel()
    {
        if (null != PushLabel)
        {
            UtilitySetting.SET_LABEL(PushLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_PUSH_L), Color.white);
        }

        if (null != PushDescLabel)
        {
            UtilitySetting.SET_LABEL(PushDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_OPTION_PUSH_DESC), Color.white);
        }

        if (null != PushBtnLabel)
        {
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnablePush(), PushBtnLabel);
        }
    }

    /// <summary>
    /// The UI is updated first, then the value is stored and saved, then the game is told.
    /// </summary>
    void setShadowOptionEnable(bool isActive)
    {
        setOptionBtnEnable(ShadowBtnBGSpr, isActive);
        setBtnEnableLabel(isActive, ShadowBtnLabel);

        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnableShadow(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }

        if (null != InGameManager.Instance)
        {
            // The value is read back from OptionSetting rather than taken from isActive, so the
            // in-game shadow follows what was stored.
            InGameManager.Instance.SetShadowState(OptionData.Instance.OptionSetting.GetEnableShadow());
        }
    }

    void setEffectOptionEnable(bool isActive)
    {
        setOptionBtnEnable(EffectBtnBGSpr, isActive);
        setBtnEnableLabel(isActive, EffectBtnLabel);

        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnableEffect(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Level 0 is low, 1 is middle and 2 is high. Any other value, for example 3, leaves all three
    /// sprites unchanged but is still stored, saved and passed to InGameManager.
    /// </summary>
    void setEnviromentEnable(int quality)
    {
        switch (quality)
        {
            case 0 :
                setOptionBtnEnable(EnviromentBtnBGSprLOW, true);
                setOptionBtnEnable(EnviromentBtnBGSprMIDDLE, false);
                setOptionBtnEnable(EnviromentBtnBGSprHIGH, false);
                break;

            case 1:
                setOptionBtnEnable(EnviromentBtnBGSprLOW, false);
                setOptionBtnEnable(EnviromentBtnBGSprMIDDLE, true);
                setOptionBtnEnable(EnviromentBtnBGSprHIGH, false);
                break;

            case 2:
                setOptionBtnEnable(EnviromentBtnBGSprLOW, false);
                setOptionBtnEnable(EnviromentBtnBGSprMIDDLE, false);
                setOptionBtnEnable(EnviromentBtnBGSprHIGH, true);
                break;

            // An out-of-range level changes no sprite, so whatever highlight was shown before
            // stays.
            default:
                break;
        }
        
        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnableEnviromentEffect(quality);
            OptionData.Instance.SaveOptionSettingData();
        }

        if (null != InGameManager.Instance)
        {
            // The game receives the stored quality, read back after the save above.
            InGameManager.Instance.SetEnviromentState(OptionData.Instance.OptionSetting.GetEnableEnviromentEffect());
        }
    }

    /// <summary>
    /// Effect sound is only stored and saved here; no sound system is notified from this class.
    /// </summary>
    void setEffectSoundOptionEnable(bool isActive)
    {
        setOptionBtnEnable(EffectSoundBtnBGSpr, isActive);
        setBtnEnableLabel(isActive, EffectSoundBtnLabel);

        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnableEffectSound(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Background music is the one setting among the sound and push toggles that takes effect here
    /// at once.
    /// </summary>
    void setBgmSoundOptionEnable(bool isActive)
    {
        setOptionBtnEnable(BgmSoundBtnBGSpr, isActive);
        setBtnEnableLabel(isActive, BgmSoundBtnLabel);

        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnableBgmSound(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }

        if (isActive)
        {
            // Turning music back on starts the track for the current zone number held on the
            // global object.
            S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER, true);
        }
        else
        {
            // Turning music off stops any music now playing. Because initialize also runs this
            // setter, opening the panel with music off stops it as well.
            S01_GLOBAL_OBJECT.Instance.STOP_BGM_SOUND();
        }
    }

    /// <summary>
    /// Push is only stored and saved; nothing else is called for it in this class.
    /// </summary>
    void setPushOptionEnable(bool isActive)
    {
        setOptionBtnEnable(PushBtnBGSpr, isActive);
        setBtnEnableLabel(isActive, PushBtnLabel);

        if (null != OptionData.Instance && null != OptionData.Instance.OptionSetting)
        {
            OptionData.Instance.OptionSetting.SetEnablePush(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Sets a caption to the close message when off and the active message when on. A null label is
    /// skipped, so callers need not check it.
    /// </summary>
    void setBtnEnableLabel(bool isActive, UILabel label)
    {
        if (null == label)
        {
            return;
        }

        if (!isActive)
        {
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_CLOSE), Color.white);
        }
        else
        {
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)E_MESSAGE.MESSAGE_ACTIVE), Color.white);
        }
    }

    /// <summary>
    /// Only the sprite name changes. Both names must exist in the atlas of the given UISprite for
    /// the button to draw, and a null sprite is skipped.
    /// </summary>
    void setOptionBtnEnable(UISprite btnBGSpr, bool isActive)
    {
        if (null == btnBGSpr)
        {
            return;
        }

        string activeSprName = string.Empty;

        if (isActive)
        {
            activeSprName = "UI_BTN_BLUE_H56"; 
        }
        else
        {
            activeSprName = "UI_BTN_RED_H56"; 
        }

        btnBGSpr.spriteName = activeSprName;
    }

    /// <summary>
    /// Holds no logic, so Reset only runs the base class reset.
    /// </summary>
    void reset()
    {

    }
}
