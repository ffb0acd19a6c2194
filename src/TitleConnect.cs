/*
 * Shows the currently chosen server with its name and state, and offers two buttons. One switches
 * the title panel to step 1 to change server, and the other asks TITLEPanelUI to connect.
 * serverStateIdx remembers the state passed to SetCurrentServerInfo and is the only thing
 * OnClickConnect checks before connecting. After Initialized the state is -1 and all three labels
 * hold the same message-table text.
 */
using UnityEngine;

public class TitleConnect : MonoBehaviour {
    public UILabel ServerChangeLabel;   //서버 변경 텍스트
    public UILabel CurrServerNameLabel;  //현재 서버 이름
    public UILabel CurrServerStateLabel; //현재 서버 접속 상태

    /// <summary>
    /// Holds -1 after reset; otherwise the last state given to SetCurrentServerInfo.
    /// </summary>
    private int serverStateIdx;

    public void Initialized() {
        reset();
    }

    /// <summary>
    /// The name is drawn in white, while the state label's text and look are left to
    /// TITLEPanelUI.SetServerStateLabel.
    /// </summary>
    public void SetCurrentServerInfo(string servername, int serverstate) {
        serverStateIdx = serverstate;

        if (null != CurrServerNameLabel) {
            UtilitySetting.SET_LABEL(CurrServerNameLabel, servername, Color.white);
        }

        TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
        if(null != titleUI) {
            titleUI.SetServerStateLabel(CurrServerStateLabel, serverstate);
        }
    }

    public void SetActive(bool isActive) {
        setActive(isActive);
    }

    public void OnClickServerChange() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();

        if(null != titleUI) {
            titleUI.ChangeStep(1);
        }
    }

    public void OnClickConnect() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        //점검중 or 혼잡 or 응답지연
        if(serverStateIdx == 1 || serverStateIdx == 4 || serverStateIdx == 5) {
            // Blocked states show a red popup and do not connect. Every other value, including -1
            // before any server is set, goes on to OnServerConnect.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(342), Color.red);
        } else {
            TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
            if (null != titleUI) {
                titleUI.OnServerConnect();
            }
        }
    }

    private void setLabelText() {
        if (null != ServerChangeLabel) {
            UtilitySetting.SET_LABEL(ServerChangeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.white);
        }

        if (null != CurrServerNameLabel) {
            // The name and state labels start with the same text as the change label but in red,
            // until SetCurrentServerInfo replaces them.
            UtilitySetting.SET_LABEL(CurrServerNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.red);
        }

        if (null != CurrServerStateLabel) {
            UtilitySetting.SET_LABEL(CurrServerStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.red);
        }
    }

    private void setActive(bool isActive) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    private void reset() {
        serverStateIdx = -1;

        setLabelText();
    }
}
