/*
 * Draws one server button in the title's server list: a recommend sprite, a select sprite, a name
 * label and a state label. A BoxCollider decides whether the button can be clicked.
 * TitleServerSelect fills it through SetServerInfoData and toggles the select sprite through
 * SetActiveSelectSpr, while TITLEPanelUI.SetServerStateLabel formats the state text. A click
 * reports this button's position, taken from the GameObject's name, to TITLEPanelUI.
 */
using UnityEngine;

public class ServerInfoUI : MonoBehaviour {
    public UISprite RecommandSpr;
    public UISprite SelectSpr;
    public UILabel NameLabel;
    public UILabel StateLabel;

    public void Initialized() {
        reset();
    }

    /// <summary>
    /// Sprite flags use 1 for shown and any other value for hidden. The collider stays off unless
    /// isActivateCollider is true, so a slot filled with the default cannot be clicked.
    /// </summary>
    public void SetServerInfoData(int recommnad, int select, string name, int state, bool isActivateCollider = false) {
        setRecommand(recommnad);
        setSelect(select);

        setName(name);

        setState(state);

        setEnableBoxCollider(isActivateCollider);
    }

    public void SetActive(bool isActive) {
        setActive(isActive, gameObject);
    }

    public void OnClickServerSelect() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();

        if (null != titleUI) {
            // The GameObject name must be a 1-based number: an object named 3 selects index 2, and
            // a non-numeric name makes int.Parse throw.
            int index = int.Parse(gameObject.name) - 1;
            titleUI.SetSelectServer(index);
        }
    }

    public void SetActiveSelectSpr(int isSelect) {
        setSelect(isSelect);
    }

    private void setRecommand(int recommand) {
        if (null != RecommandSpr) {
            if(recommand == 1) {
                setActive(true, RecommandSpr.gameObject);
            }
            else {
                setActive(false, RecommandSpr.gameObject);
            }
        }
    }

    private void setSelect(int select) {
        if (null != SelectSpr) {
            if (select == 1) {
                setActive(true, SelectSpr.gameObject);
            } else {
                setActive(false, SelectSpr.gameObject);
            }
        }
    }

    private void setName(string name) {
        if (null != NameLabel) {
            NameLabel.text = name;
        }
    }

    private void setState(int state) {
        TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();

        if(null != titleUI) {
            titleUI.SetServerStateLabel(StateLabel, state);
        }
    }

    /// <summary>
    /// The GameObject must carry a BoxCollider, because GetComponent returns null otherwise and
    /// setting enabled throws.
    /// </summary>
    private void setEnableBoxCollider(bool isActiveCollider) {
        BoxCollider boxCol = GetComponent<BoxCollider>();
        boxCol.enabled = isActiveCollider;
    }

    private void setActive(bool isActive, GameObject obj) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, obj);
    }

    /// <summary>
    /// Sets the look before data arrives: both sprites shown, name A, and not clickable; the state
    /// label is left untouched.
    /// </summary>
    private void reset() {
        setRecommand(1);

        setSelect(1);

        setName("A");

        setEnableBoxCollider(false);
    }
}
