/*
 * Shows the platform login view: three labels filled from the message table, and two buttons. Both
 * buttons play the click sound and switch the LOGIN panel to step 1, the account form. It keeps no
 * state of its own; LOGINPanelUI calls Initialize and toggles visibility through SetActive.
 */
using UnityEngine;

public class PlatformLogin : MonoBehaviour {
    public UILabel UpperLabel;
    public UILabel MiddleLabel;
    public UILabel LowerLabel;

    public void Initialize() {
        reset();
    }

    public void SetActive(bool isActive) {
        setActive(isActive);
    }

    public void OnClickPlatformLogin() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);

        // The LOGIN panel is looked up by name on each click; if it has no LOGINPanelUI, nothing
        // changes beyond the sound.
        LOGINPanelUI loginUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
        if (null != loginUI) {
            loginUI.ChangeStep(1);
        }
    }

    public void OnClickExit() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);

        // Exit leads to the same step 1 as the login button.
        LOGINPanelUI loginUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
        if (null != loginUI){
            loginUI.ChangeStep(1);
        }
    }

    /// <summary>
    /// Each label is optional, and unassigned ones are skipped.
    /// </summary>
    private void setLabelText() {
        if(null != UpperLabel) {
            UpperLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(1);
        }

        if (null != MiddleLabel) {
            MiddleLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(2);
        }

        if (null != LowerLabel) {
            LowerLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(3);
        }
    }   
    
    private void setActive(bool isActive) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    private void reset() {
        setLabelText();
    }
}
