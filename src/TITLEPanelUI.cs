/*
 * Runs the title screen's server picker and handles the login result. On activation it closes any
 * network connection, builds ServerInfos from the active entries of the locate list in
 * S02_NETWORK_OBJECT, flags a recommended server, and shows the connect view with the first entry.
 * changeStep switches between the connect view (TitleConnect) and the server list
 * (TitleServerSelect). SetSelectServer stores the chosen index, which OnServerConnect uses to
 * connect and then send T_LOAD with the LOGIN panel's credentials. R_LOAD_OK takes a result code
 * and avatar data: it stores the avatars in S01_GLOBAL_OBJECT and moves to character creation or
 * selection, or it shows an error message.
 */
using System;
using UnityEngine;

public class TITLEPanelUI : UIObj
{
    // SERVER_CONNECT / SERVER_CHANGE
    public SERVER_INFO[] ServerInfos { get; private set; }

    /// <summary>
    /// Connect view that shows the current server's name and state; optional, and every use is
    /// null-checked.
    /// </summary>
    public TitleConnect TitleConnect;
    /// <summary>
    /// Server list view; the TITLE_SERVER_SELECT step shows it, and it receives ServerInfos on
    /// activation.
    /// </summary>
    public TitleServerSelect TitleServerSelect;

    /// <summary>
    /// Position in ServerInfos, not in the locate list; set by SetSelectServer and checked against
    /// ServerInfos.Length before connecting.
    /// </summary>
    private int currentSelectServerIndex;


    #region EVENT
    /// <summary>
    /// Public entry to changeStep; values other than the two E_TITLE_SERVER steps only log an
    /// error.
    /// </summary>
    public void ChangeStep(int nextStep)
    {
        this.changeStep(nextStep);
    }

    /// <summary>
    /// Plays a UI effect sound, then swaps the connect view for the server list.
    /// </summary>
    public void OnClickServerChange()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        this.changeStep((int)E_TITLE_SERVER.TITLE_SERVER_SELECT);
    }

    /// <summary>
    /// selectedServerIndex must lie within ServerInfos, because TitleConnect reads that element
    /// directly. The list highlight, the connect view's name and state, the stored index and the
    /// return to the connect view follow in that order.
    /// </summary>
    public void SetSelectServer(int selectedServerIndex)
    {
        if (null != this.TitleServerSelect)
        {
            this.TitleServerSelect.SetSelectServer(selectedServerIndex);
        }

        if (null != this.TitleConnect)
        {
            this.TitleConnect.SetCurrentServerInfo(ServerInfos[selectedServerIndex].mServerName, ServerInfos[selectedServerIndex].mServerState);
        }

        this.currentSelectServerIndex = selectedServerIndex;

        this.ChangeStep((int)E_TITLE_SERVER.TITLE_SERVER_CONNECT);
    }

    /// <summary>
    /// Connects to the IP and port of the stored entry. A Connect result of 0 sends T_LOAD; 1 shows
    /// message 11 and any other value shows message 12, all in red on the COMMON panel.
    /// </summary>
    public void OnServerConnect()
    {
        var tINDEX = this.currentSelectServerIndex;
        // Rejects indices below 0 or at or past the end, e.g. index 3 with three entries; with an
        // empty list even index 0 is rejected.
        if (tINDEX < 0 || this.ServerInfos.Length <= tINDEX)
        {
            Debug.LogError(" !!!!! CURRENT SELECT SERVER INDEX ERROR !!!!! " + this.currentSelectServerIndex);
            return;
        }

        var progress = S02_NETWORK_OBJECT.Instance.Connect(this.ServerInfos[tINDEX].mServerIP, this.ServerInfos[tINDEX].mServerPort);
        switch (progress)
        {
            case 0:
                {
                    var tLOGINPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
                    if (null != tLOGINPanelUI)
                    {
                        // Sends the stored version value and 0 ahead of the LOGIN panel's ID and
                        // PW; nothing is sent when that panel has no LOGINPanelUI.
                        S02_NETWORK_OBJECT.Instance.T_LOAD(S02_NETWORK_OBJECT.Instance.mVERSION_VALUE, 0, tLOGINPanelUI.ID, tLOGINPanelUI.PW);
                    }
                }
                break;

            case 1:
                {
                    var tCOMMONPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(11), Color.red);
                    }
                }
                break;

            default:
                {
                    var tCOMMONPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Writes the message and colour for an E_SERVER_STATE value into label through
    /// setServerStateLabel.
    /// </summary>
    public void SetServerStateLabel(UILabel label, int state)
    {
        this.setServerStateLabel(label, state);
    }

    // LOGIN
    public void R_LOAD_OK(int result, int tBlockInfo, string tG_ID, G_AVATAR_INFO[] tG_AVATAR_INFO)
    {
        // Looked up once for all the error branches below, each of which null-checks it before
        // use.
        var tCOMMONPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();

        // Result 0 is success. Results 1 to 10 show messages 31 to 40 (result plus 30, e.g. 4
        // gives 34), and any other value shows message 12.
        switch (result)
        {
            case 0:
                // Fills the first three avatar slots from tG_AVATAR_INFO through Assign, so the
                // reply must carry at least three entries.
                if (null != S01_GLOBAL_OBJECT.Instance)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_ID = tG_ID;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].Assign(tG_AVATAR_INFO[0]);
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[1].Assign(tG_AVATAR_INFO[1]);
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[2].Assign(tG_AVATAR_INFO[2]);
                }

                // Sums name lengths rather than counting avatars; the total is 0 only when every
                // slot's name is empty, e.g. names of length 3, 0 and 0 give 3.
                var tAVATAR_CNT = 0;
                for (var i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
                {
                    tAVATAR_CNT += S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length;
                }

                // CHARACTER CREATE PAGE
                if (tAVATAR_CNT <= 0)
                {
                    // Slots are stored 1-based; with no avatars, the first slot is preselected for
                    // creation.
                    PlayerPrefs.SetInt("mAVATAR_SLOT", 1);

                    if (null != TitleController.Instance)
                    {
                        TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
                    }
                }
                else // CHARACTER SELECT PAGE
                {
                    // Each named slot with mLevel above 0 overwrites the stored slot with i + 1,
                    // so the last such slot wins, e.g. slots 0 and 2 give 3. If none qualifies,
                    // the earlier stored value stays.
                    for (var i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
                    {
                        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length < 1)
                        {
                            continue;
                        }

                        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mLevel > 0)
                        {
                            PlayerPrefs.SetInt("mAVATAR_SLOT", (i + 1));
                        }
                    }

                    if (null != TitleController.Instance)
                    {
                        TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
                    }
                }
                break;

            case 1:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(31), Color.red);
                    }
                }
                break;

            case 2:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(32), Color.red);
                    }
                }
                break;

            case 3:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(33), Color.red);
                    }
                }
                break;

            case 4:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(34), Color.red);
                    }
                }
                break;

            case 5:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(35), Color.red);
                    }
                }
                break;

            case 6:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(36), Color.red);
                    }
                }
                break;

            case 7:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(37), Color.red);
                    }
                }
                break;

            case 8:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(38), Color.red);
                    }
                }
                break;

            case 9:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(39), Color.red);
                    }
                }
                break;

            case 10:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(40), Color.red);
                    }
                }
                break;

            // Unlisted results reuse message 12, the same text shown for a failed connection.
            default:
                {
                    if (null != tCOMMONPanelUI)
                    {
                        tCOMMONPanelUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
                    }
                }
                break;
        }
    }
    #endregion


    #region Unity Lifecycle
    /// <summary>
    /// setData registers this object for the TITLE scene, then reset prepares the child views and
    /// closes the network, and only then does base.Initialize receive the depth.
    /// </summary>
    public override void Initialize(int depth)
    {
        this.setData(UtilitySetting.E_SCENE_TYPE.TITLE, this.gameObject);

        reset();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    /// <summary>
    /// Closes any open connection and rebuilds ServerInfos from the current locate list. It then
    /// resets popups and shows the connect view before base.ActivateUI runs.
    /// </summary>
    public override void ActivateUI()
    {
        this.setactivate(true);

        if (null != S02_NETWORK_OBJECT.Instance)
        {
            S02_NETWORK_OBJECT.Instance.Close();
        }

        // INIT
        this.setServerInfoData();
        // Must follow setServerInfoData, because it writes flags into the ServerInfos just built.
        this.setRecommandServer();
        // Selection returns to entry 0, the entry TitleConnect shows next.
        this.currentSelectServerIndex = UtilitySetting.MIN_ZERO;

        if (null != this.TitleConnect && 0 < this.ServerInfos.Length)
        {
            // Reads ServerInfos[0]; skipped when no locate entry is active and the array is empty.
            this.TitleConnect.SetCurrentServerInfo(ServerInfos[0].mServerName, ServerInfos[0].mServerState);
        }

        if (null != this.TitleServerSelect)
        {
            // The list view receives the freshly built ServerInfos, recommendation flags included.
            this.TitleServerSelect.SetServerInfoData(ServerInfos);
        }


        // Popup Window Reset
        base.ResetDataAllActiveUIContents();


        // Activation always starts on the connect view, whatever step was showing before.
        this.changeStep((int)E_TITLE_SERVER.TITLE_SERVER_CONNECT);


        base.ActivateUI();
    }

    /// <summary>
    /// Reverses the order of ActivateUI: base.DeActivateUI runs first, then this object is
    /// deactivated.
    /// </summary>
    public override void DeActivateUI()
    {
        base.DeActivateUI();

        this.setactivate(false);
    }
    #endregion


    #region Private Method
    /// <summary>
    /// Calls Initialized on each assigned child view; reached only through reset.
    /// </summary>
    private void initialize()
    {
        if (null != this.TitleConnect)
        {
            this.TitleConnect.Initialized();
        }

        if (null != this.TitleServerSelect)
        {
            this.TitleServerSelect.Initialized();
        }
    }

    /// <summary>
    /// Shows exactly one of the two views for a known step; an unknown step logs and leaves both
    /// views as they were.
    /// </summary>
    private void changeStep(int nextStep)
    {
        switch (nextStep)
        {
            case (int)E_TITLE_SERVER.TITLE_SERVER_CONNECT:
                {
                    if (null != this.TitleConnect)
                    {
                        this.TitleConnect.SetActive(true);
                    }

                    if (null != this.TitleServerSelect)
                    {
                        this.TitleServerSelect.SetActive(false);
                    }
                }
                break;

            case (int)E_TITLE_SERVER.TITLE_SERVER_SELECT:
                {
                    if (null != this.TitleConnect)
                    {
                        this.TitleConnect.SetActive(false);
                    }

                    if (null != this.TitleServerSelect)
                    {
                        this.TitleServerSelect.SetActive(true);
                    }
                }
                break;

            default:
                Debug.LogError("!!!!! NEXT STEP INDEX ERROR !!!!! " + nextStep);
                break;
        }
    }

    /// <summary>
    /// Maps the five E_SERVER_STATE values to messages 22 to 26, coloured grey, green, yellow, red
    /// and cyan; any other state leaves label untouched.
    /// </summary>
    private void setServerStateLabel(UILabel label, int state)
    {
        switch (state)
        {
            case (int)E_SERVER_STATE.SERVER_CLOSING:
                {
                    this.setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(22), Color.grey);
                }
                break;

            case (int)E_SERVER_STATE.SERVER_GOOD:
                {
                    this.setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(23), Color.green);
                }
                break;

            case (int)E_SERVER_STATE.SERVER_NORMAL:
                {
                    this.setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(24), Color.yellow);
                }
                break;

            case (int)E_SERVER_STATE.SERVER_BUSY:
                {
                    this.setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(25), Color.red);
                }
                break;

            case (int)E_SERVER_STATE.SERVER_INSPECTION:
                {
                    this.setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(26), Color.cyan);
                }
                break;
        }
    }

    /// <summary>
    /// A null label is skipped, so callers may pass unassigned labels.
    /// </summary>
    private void setStateLabel(UILabel label, string state, Color color)
    {
        if (null != label)
        {
            UtilitySetting.SET_LABEL(label, state, color);
        }
    }

    /// <summary>
    /// Each locate entry with a nonzero mActiveState and at most RECOMMAND_SERVER_USER_CNT players
    /// rewrites every ServerInfos flag: 1 for the matching server number, 0 for the rest. Later
    /// qualifying entries overwrite earlier ones, so if entries for servers 5 and then 7 qualify,
    /// only 7 stays flagged. If none qualifies, the flags are left unchanged.
    /// </summary>
    private void setRecommandServer()
    {
        for (var locateIndex = 0; locateIndex < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; locateIndex++)
        {
            var tLOCATE_INFO = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[locateIndex];

            // 1:SHUTDOWN, 2: ACTIVATE, 3: MAINTENANCE
            if (tLOCATE_INFO.mActiveState == 0)
            {
                continue;
            }

            // A player count equal to the limit still qualifies; only counts above it are skipped.
            if (UtilitySetting.RECOMMAND_SERVER_USER_CNT < tLOCATE_INFO.mPlayerPresentNum)
            {
                continue;
            }

            for (var serverInfoIndex = 0; serverInfoIndex < this.ServerInfos.Length; serverInfoIndex++)
            {
                if (this.ServerInfos[serverInfoIndex].mServerNumber == tLOCATE_INFO.mServerNumber)
                {
                    this.ServerInfos[serverInfoIndex].mServerRecomand = 1;
                }
                else
                {
                    this.ServerInfos[serverInfoIndex].mServerRecomand = 0;
                }
            }
        }
    }

    /// <summary>
    /// Compacts the locate list. The array is sized by getServerMaxCnt with the same mActiveState
    /// filter, so tINDEX stays within bounds and ServerInfos positions can differ from locate
    /// positions.
    /// </summary>
    private void setServerInfoData()
    {
        this.ServerInfos = new SERVER_INFO[this.getServerMaxCnt()];
        
        var tINDEX = 0;
        for (var locateIndex = 0; locateIndex < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; locateIndex++)
        {
            var tLOCATE_INFO = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[locateIndex];

            // 1:SHUTDOWN, 2: ACTIVATE, 3: MAINTENANCE
            if (tLOCATE_INFO.mActiveState == 0)
            {
                continue;
            }

            // Fields come from the locate entry. The name below uses locateIndex + 1, the position
            // in the locate list: with locate entry 0 inactive and entry 1 active, ServerInfos[0]
            // is named by GET_SERVER_NAME(2).
            this.ServerInfos[tINDEX].mServerNumber = tLOCATE_INFO.mServerNumber;
            this.ServerInfos[tINDEX].mServerIP = tLOCATE_INFO.mServerIP;
            this.ServerInfos[tINDEX].mServerPort = tLOCATE_INFO.mServerPort;

            switch (tLOCATE_INFO.mActiveState)
            {
                // SHUTDOWN
                case (int)E_TITLE_SERVER_ACTIVATE.E_SERVER_ACTIVATE_DEATH:
                    this.ServerInfos[tINDEX].mServerState = (int)E_SERVER_STATE.SERVER_CLOSING;
                    break;

                // NORMAL
                case (int)E_TITLE_SERVER_ACTIVATE.E_SERVER_ACTIVATE_ALIVE:
                    // A server one player short of its limit is busy; otherwise, more than half
                    // full is normal and half or less is good. With a limit of 100, 99 players
                    // gives busy, 60 gives 0.6 and normal, and 50 gives exactly 0.5 and good. The
                    // float cast keeps the ratio from being truncated by integer division.
                    if (tLOCATE_INFO.mPlayerPresentNum + 1 == tLOCATE_INFO.mPlayerLimitNum)
                    {
                        this.ServerInfos[tINDEX].mServerState = (int)E_SERVER_STATE.SERVER_BUSY;
                    }
                    else if ((float)tLOCATE_INFO.mPlayerPresentNum / tLOCATE_INFO.mPlayerLimitNum > 0.5f)
                    {
                        this.ServerInfos[tINDEX].mServerState = (int)E_SERVER_STATE.SERVER_NORMAL;
                    }
                    else
                    {
                        this.ServerInfos[tINDEX].mServerState = (int)E_SERVER_STATE.SERVER_GOOD;
                    }
                    break;

                // INSPECT
                case (int)E_TITLE_SERVER_ACTIVATE.E_SERVER_ACTIVATE_INSPECT:
                    this.ServerInfos[tINDEX].mServerState = (int)E_SERVER_STATE.SERVER_INSPECTION;
                    break;

                // Other nonzero states leave mServerState as it was when the array was created.
                default:
                    break;
            }

            // SERVER NAME SET
            this.ServerInfos[tINDEX].mServerName = S03_DATA_OBJECT.Instance.GET_SERVER_NAME(locateIndex + 1);

            tINDEX++;
        }
    }

    /// <summary>
    /// Counts locate entries with a nonzero mActiveState; it must apply the same filter as
    /// setServerInfoData, which sizes its array with this count.
    /// </summary>
    private int getServerMaxCnt()
    {
        var tCNT = 0;
        for (var locateIndex = 0; locateIndex < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; locateIndex++)
        {
            var tLOCATE_INFO = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[locateIndex];

            // 1:SHUTDOWN, 2: ACTIVATE, 3: MAINTENANCE
            if (tLOCATE_INFO.mActiveState == 0)
            {
                continue;
            }

            tCNT = tCNT + 1;
        }

        return tCNT;
    }

    /// <summary>
    /// Clears the selection, initializes the child views, closes any connection and hides the
    /// panel; run from Initialize.
    /// </summary>
    private void reset()
    {
        this.currentSelectServerIndex = UtilitySetting.MIN_ZERO;

        this.initialize();

        if (null != S02_NETWORK_OBJECT.Instance)
        {
            S02_NETWORK_OBJECT.Instance.Close();
        }

        this.setactivate(false);
    }
    #endregion
}
