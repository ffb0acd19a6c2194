/*
 * Collects an account ID and password on the title scene's login panel and checks them locally. It
 * then asks the network singleton for a result code. On a nonzero code it shows an error on the
 * shared COMMON panel; on zero it hands the credentials to LOGINPanelUI and moves the title flow
 * on. Initialize closes any existing network object and prefills both inputs from PlayerPrefs,
 * reading the same keys that LOGINPanelUI.SetAccountData writes after a successful login. Every
 * error is shown through setExcepMessage.
 */
using UnityEngine;

public class AccountLogin : MonoBehaviour {
    public UILabel IdLabel;
    public UILabel PwLabel;

    public UIInput IdInput;
    public UIInput PwInput;

    /// <summary>
    /// LOGINPanelUI calls this from its own initialize, so the inputs are refilled each time that
    /// panel is set up.
    /// </summary>
    public void Initialize() {
        reset();
    }

    public void SetActive(bool isActive) {
        setActive(isActive);
    }

    /// <summary>
    /// The local checks gate the network call, so GetLocateInfo is only asked when both fields are
    /// nonempty, and a result of 0 counts as success.
    /// </summary>
    public void OnClickAccountLogin() {
        if (true == checkLocalInputData())
        {
            int resultIndex = S02_NETWORK_OBJECT.Instance.GetLocateInfo();

            if (resultIndex != 0) {
                setNET_ErrorMessage(resultIndex);
            } else {
                // The credentials are stored on the LOGIN panel, which also saves them to
                // PlayerPrefs, before the title step changes.
                LOGINPanelUI loginUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
                if (null != loginUI) {
                    loginUI.SetAccountData(IdInput.value, PwInput.value);
                }

                if (null != TitleController.Instance) {
                    TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
                }
            }
        }
        else
        {
            
        }

        // The click sound plays on every path, including failed local checks and network errors.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);
    }

    public void OnClickQuit() {

    }

    /// <summary>
    /// Maps nonzero codes from GetLocateInfo to message-table entries. Codes 2 and 5 and any
    /// unlisted code, such as 7 or -1, share one message.
    /// </summary>
    private void setNET_ErrorMessage(int resultIndex) {
        switch (resultIndex) {
            case 1:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(11));
                break;

            case 2:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
                break;

            case 3:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(13));
                break;

            case 4:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(14));
                break;

            case 5:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
                break;

            case 6:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(15));
                break;

            default:
                setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
                break;
        }
    }

    /// <summary>
    /// The COMMON panel of the title scene is looked up on each call and the text is shown in red.
    /// If that panel has no COMMONPanelUI, the message is dropped.
    /// </summary>
    private void setExcepMessage(string message) {
        COMMONPanelUI commonUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
        if (null != commonUI) {
            commonUI.SetLabelText(message, Color.red);
        }
    }

    /// <summary>
    /// Both checks run before their results are combined, so an empty ID and an empty password each
    /// write a message, and the password message is written second.
    /// </summary>
    private bool checkLocalInputData() {

        bool isCheckID = checkID();
        bool isCheckPW = checkPW();

        return isCheckID && isCheckPW;
    }

    private bool checkID() {
        bool isCheck = false;

        isCheck = checkLength(IdInput);
        if(false == isCheck) {
            setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(5));
            isCheck = false;
        }

        return isCheck;
    }

    private bool checkPW() {
        bool isCheck = false;

        isCheck = checkLength(PwInput);
        if (false == isCheck) {
            setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(6));
            isCheck = false;
        }

        return isCheck;
    }

    /// <summary>
    /// A field passes only if it is assigned and holds at least one character, so a single space
    /// counts as valid.
    /// </summary>
    private bool checkLength(UIInput inputObj)
    {
        if(null == inputObj) {
            return false;
        }

        if(inputObj.value.Length < 1) {
            return false;
        }

        return true;
    }

    private void setLabelText() {
        if (null != IdLabel) {
            //DEBUG----------------------------------------------------------
            if(false == string.IsNullOrEmpty(PlayerPrefs.GetString("mI_ID").ToString())) {
                IdLabel.text = PlayerPrefs.GetString("mI_ID");
            } else {
                IdLabel.text = string.Empty;
            }

            if (null != IdInput) {
                // The input is set from the label text, so both show the same value.
                IdInput.Set(IdLabel.text, true);
            }
        }

        if (null != PwLabel) {
            //DEBUG----------------------------------------------------------
            if (false == string.IsNullOrEmpty(PlayerPrefs.GetString("mPASSWORD").ToString())) {
                PwLabel.text = PlayerPrefs.GetString("mPASSWORD");
            } else {
                PwLabel.text = "1234";
            }

            if (null != PwInput)
            {
                PwInput.Set(PwLabel.text, true);
            }
        }
    }

    private void setActive(bool isActive) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// Any existing network object is closed before the fields are refilled.
    /// </summary>
    private void reset() {
        if (null != S02_NETWORK_OBJECT.Instance) {
            S02_NETWORK_OBJECT.Instance.Close();
        }

        setLabelText();
    }
}
