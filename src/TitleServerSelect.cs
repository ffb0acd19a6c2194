/*
 * Manages the server list view: a header label and a fixed array of ServerInfoUI buttons.
 * SetServerInfoData maps server records onto the buttons by position, and SetSelectServer marks
 * one button as selected. The exit button returns the title panel to step 0.
 */
using UnityEngine;

public class TitleServerSelect : MonoBehaviour {
    public UILabel ServerSelectLabel;   //서버 선택 텍스트
    public ServerInfoUI[] ServerInfoUI; //서버 정보 표시 버튼

    public void Initialized() {
        reset();
    }

    /// <summary>
    /// serverInfos must not be null. With 3 buttons and 2 records, buttons 0 and 1 get their
    /// record's data, show the select sprite and become clickable, while button 2 is blanked with
    /// state 5 and no collider. Records beyond the button count are ignored.
    /// </summary>
    public void SetServerInfoData(SERVER_INFO[] serverInfos) {
        if (null == ServerInfoUI) {
            return;
        }

        for (int index = 0; ServerInfoUI.Length > index; ++index) {
            if(serverInfos.Length <= index) {
                ServerInfoUI[index].SetServerInfoData(
                     0
                    , 0
                    , string.Empty
                    , 5);
            } else {
                ServerInfoUI[index].SetServerInfoData(
                      serverInfos[index].mServerRecomand
                    , 1
                    , serverInfos[index].mServerName
                    , serverInfos[index].mServerState, true);
            }
        }
    }

    /// <summary>
    /// When index is in range, exactly one button keeps its select sprite; an out-of-range index,
    /// such as -1, clears all of them.
    /// </summary>
    public void SetSelectServer(int index) {
        if(null == ServerInfoUI) {
            return;
        }

        for(int indexInfo = 0; ServerInfoUI.Length > indexInfo; ++indexInfo) {
            if(indexInfo == index) {
                ServerInfoUI[indexInfo].SetActiveSelectSpr(1);
            } else {
                ServerInfoUI[indexInfo].SetActiveSelectSpr(0);
            }
        }
    }

    public void SetActive(bool isActive) {
        setActive(isActive);
    }

    public void OnClickExit() {
        // SoundPlay
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        TITLEPanelUI titleUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();

        if (null != titleUI) {
            titleUI.ChangeStep(0);
        }
    }

    private void setActive(bool isActive) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    private void reset() {
        if(null != ServerSelectLabel) {
            ServerSelectLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(21);
        }

        // ServerInfoUI must be assigned with every element set before Initialized, since its
        // Length and elements are read here without a null check.
        for (int index = 0; ServerInfoUI.Length > index; ++index) {
            ServerInfoUI[index].Initialized();
        }
    }
}
