/*
 * Drives one reusable popup. Each public SetActive method fills the title, center and bottom
 * labels, shows or hides the button row, and then shows the popup's own GameObject. All of these
 * methods except the death popup also store a confirm and a cancel callback. OnClickOK and
 * OnClickCancel run whichever callbacks the latest setup stored, so the callbacks are shared state
 * that each new setup overwrites. The private setters skip any label or object reference that is
 * null. The community popups choose their text through four switch helpers keyed by type 0–3.
 */
using UnityEngine;

public class UIPopUpCommon : UIPopUpBase
{
    public UILabel LBCenterMsg;                  // 가운데 메세지 라벨
    public UILabel LBBottomMsg;                  // 하단 메세지 라벨
    public UISprite USIcon;                      // 아이템 아이콘 스프라이트
    public UILabel LBItemName;                   // 아이템 이름 라벨

    public Transform BtnRoot;                    // 버튼 루트
    public GameObject CancelBtn;                 // 취소 버튼 오브젝트
    public GameObject OKBtn;                     // 확인 버튼 오브젝트

    public GameObject CommonObj;                 // 텍스트, 중앙메세지, 아래메세지 루트
    public GameObject IconObj;                   // 아이템 아이콘, 아이템 이름 루트

    /// <summary>
    /// Each popup with buttons sets both callbacks; a null one makes its button do nothing.
    /// </summary>
    System.Action confirmCallback;
    System.Action cancelCallback;

    /// <summary>
    /// 케릭터Die 팝업.
    /// </summary>
    public void SetActiveDeadCommonPopup(int type, int Cnt)
    {
        // Only the label text and the button visibility change here, so the confirm and cancel
        // callbacks from the previous setup stay stored.
        setTitleMsg("케릭터 사망 팝업");

        // The count is formatted before the unit, so Cnt 5 shows "5 초" in yellow.
        setCenterMsg(string.Format("{0} 초", Cnt), Color.yellow);
        setBottomMsg("후에 부활 합니다");

        // The row and both buttons are hidden, so this popup cannot be dismissed by its buttons.
        // Nothing in this class hides it again.
        setActiveBtnRoot(false);
        setBtnEnable(false);

        setActive(true);
    }

    /// <summary>
    /// 확인창 팝업.
    /// </summary>
    public void SetActiveConfrimPopup(string titleStr, string subString, string bottomString, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        // The callbacks are replaced before the popup is shown, so the buttons act for this caller
        // and not for an earlier popup on the same instance.
        this.confirmCallback = onConfirmCallback;
        this.cancelCallback = onCancelCallback;

        // The row must be turned back on because the death popup may have hidden it on this same
        // instance.
        setActiveBtnRoot(true);

        setTitleMsg(titleStr);
        setCenterMsg(subString, Color.yellow);
        setBottomMsg(bottomString);
        
        setBtnEnable(true);
        setActive(true);
    }
    
    public void SetActiveOutLawPopup(int type, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        this.confirmCallback = onConfirmCallback;
        this.cancelCallback = onCancelCallback;

        setActiveBtnRoot(true);
        setTitleMsg("무림공적모드 설정");
        string strContent = string.Empty;

        // Type 0 shows the long multi-line mode description in red. Any other value shows the
        // one-line release text.
        if (type == 0)
        {
            strContent = "모든 지역의 무림인들을 적으로 만들어 전투를 할 수 있는 모드 \n 모든 무림인 또는 가드 타워의 공격을 받을 수 있습니다. \n 모든 무림인들을 공격 할 수 있습니다. \n 무림인을 죽일 경우 무림 공적 수치가 쌓이게 됩니다. \n 무림공적 수치가 쌓이면 해제가 불가능 합니다. \n 귀환 지점 및 시작지점이 일반 무림인들과 다릅니다.";
        }
        else
        {
            strContent = "무림 공적 모드를 해제 합니다";
        }

        setCenterMsg(strContent, Color.red);
        // The bottom label is cleared so that text from an earlier popup does not stay on screen.
        setBottomMsg(string.Empty);

        setBtnEnable(true);
        setActive(true);
    }


    /// <summary>
    /// 커뮤니티
    /// 친구 , 비무 , 동행 , 거래 요청 팝업.
    /// </summary>
    public void SetActiveCommunityRequestPopup(int type, string targetAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        confirmCallback = onConfirmCallback;
        cancelCallback = onCancelCallback;

        setActiveBtnRoot(true);

        // Types 0, 1, 2 and 3 select 비무, 거래, 친구 and 동행. Any other value gives an empty title and
        // an empty center message.
        setTitleMsg(getRequestTitleMessagebyType((int)type));
        setCenterMsg(getRequestCenterMessagebyType((int)type, targetAvatarName), Color.yellow);
        // This hint is fixed and does not depend on type.
        setBottomMsg("취소 버튼을 선택하면 취소 됩니다.");
        
        setBtnEnable(true);
        setActive(true);
    }

    /// <summary>
    /// 커뮤니티
    /// 친구 , 비무 , 동행 , 거래 승낙 팝업.
    /// </summary>
    public void SetActiveCommunityResponsePopup(int type, string requesterAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        confirmCallback = onConfirmCallback;
        cancelCallback = onCancelCallback;

        setActiveBtnRoot(true);
        setTitleMsg(getResponseTitleMessagebyType((int)type));
        setCenterMsg(getResponseCenterMessagebyType(type, requesterAvatarName), Color.yellow);
        // The bottom label gets a single space here, not string.Empty as in the outlaw popup.
        setBottomMsg(" ");

        setBtnEnable(true);
        setActive(true);
    }

    /// <summary>
    /// QA 팝업 ( 피드백 남기기 )
    /// </summary>
    public void SetActiveQAPopup(int type, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        confirmCallback = onConfirmCallback;
        cancelCallback = onCancelCallback;

        setActiveBtnRoot(true);

        // Only E_QA.REQUEST fills the labels, using message ids 480–482 from
        // S03_DATA_OBJECT.Instance.GET_MESSAGE. For REQUEST_APPROVAL or any other type, the labels
        // keep whatever an earlier popup set, but the buttons and the popup are still shown.
        switch (type)
        {
            case (int)E_QA.REQUEST:
                {
                    setTitleMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(480));
                    setCenterMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(481), Color.yellow);
                    setBottomMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(482));
                    break;
                }
            case (int)E_QA.REQUEST_APPROVAL:
                 break;
        }
        setBtnEnable(true);
        setActive(true);
    }


    /// <summary>
    /// 확인 버튼 클릭시 발동.
    /// </summary>
    public void OnClickOK()
    {
        // Neither click handler hides the popup, so any closing must happen inside the stored
        // callback.
        if (null != this.confirmCallback)
        {
            this.confirmCallback();
        }
    }

    /// <summary>
    /// 취소 버튼 클릭시 발동.
    /// </summary>
    public void OnClickCancel()
    {
        if (null != this.cancelCallback)
        {
            this.cancelCallback();
        }
    }


    /// <summary>
    /// 버튼 박스 활성화.
    /// </summary>
    private void setActiveBtnRoot(bool isActive)
    {
        // Toggles the whole button row. setBtnEnable toggles the two buttons inside it separately.
        if (null != BtnRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnRoot.gameObject);
        }
    }

    /// <summary>
    /// 제목 메세지.
    /// </summary>
    private void setTitleMsg(string titleMessage)
    {
        if (null != LBTitle)
        {
            // The title is always drawn in yellow; callers cannot choose its color.
            UtilitySetting.SET_LABEL(this.LBTitle, titleMessage, Color.yellow);
        }
    }

    /// <summary>
    /// 가운데 메세지.
    /// </summary>
    private void setCenterMsg(string contentMessage, Color textColor)
    {
        if (null != LBCenterMsg)
        {
            UtilitySetting.SET_LABEL(this.LBCenterMsg, contentMessage, textColor);
        }
    }

    /// <summary>
    /// 하단 메세지.
    /// </summary>
    private void setBottomMsg(string bottomMessage)
    {
        if (null != LBBottomMsg)
        {
            // The bottom message is always yellow, unlike the center message, whose color the
            // caller passes.
            UtilitySetting.SET_LABEL(this.LBBottomMsg, bottomMessage, Color.yellow);
        }
    }

    /// <summary>
    /// 버튼 활성화.
    /// </summary>
    private void setBtnEnable(bool isActive)
    {
        // Both buttons are switched together, so no popup here can show only OK or only Cancel.
        if (null != CancelBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CancelBtn);
        }

        if (null != OKBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, OKBtn);
        }
    }

    /// <summary>
    /// 커뮤니티 요청 메세지.
    /// </summary>
    private string getRequestTitleMessagebyType(int type)
    {
        // An unmatched type falls through the switch and returns the empty string.
        string str = string.Empty;

        switch(type)
        {
            case 0:
                str = "비무 신청";
                break;
            case 1:
                str = "거래 신청";
                break;
            case 2:
                str = "친구 신청";
                break;
            case 3:
                str = "동행 신청";
                break;
        }
        return str;
    }

    /// <summary>
    /// 커뮤니티 승낙 메세지.
    /// </summary>
    private string getResponseTitleMessagebyType(int type)
    {
        // Same mapping of 0–3 as the request titles, but ending in 요청 instead of 신청. An unmatched
        // type gives an empty string.
        string str = string.Empty;

        switch (type)
        {
            case 0:
                str = "비무 요청";
                break;
            case 1:
                str = "거래 요청";
                break;
            case 2:
                str = "친구 요청";
                break;
            case 3:
                str = "동행 요청";
                break;
        }
        return str;
    }

    /// <summary>
    /// 커뮤니티 요청 메세지.
    /// </summary>
    private string getRequestCenterMessagebyType(int type, string targetAvatarName)
    {
        // The name is placed in front of the prompt. Because C# concatenation treats a null string
        // as empty, a null name yields the prompt alone.
        string str = string.Empty;

        switch (type)
        {
            case 0:
                str = targetAvatarName + " 님께 비무를 신청 하시겠습니까?. ";
                break;
            case 1:
                str = targetAvatarName + " 님께 거래를 신청 하시겠습니까?.";
                break;
            case 2:
                str = targetAvatarName + "님께 친구를 신청 하시겠습니까?. ";
                break;
            case 3:
                str = targetAvatarName + "님께 동행을 신청 하시겠습니까?. ";
                break;
        }
        return str;
    }

    /// <summary>
    /// 커뮤니티 승인 메세지.
    /// </summary>
    private string getResponseCenterMessagebyType(int type, string requesterAvatarName)
    {
        // Each text contains "\n", so the acceptance question appears on a second line below the
        // requester's name.
        string str = string.Empty;

        switch (type)
        {
            case 0:
                str = requesterAvatarName + " 님이 비무를 요청 하였습니다.\n 수락 하시겠습니까?";
                break;
            case 1:
                str = requesterAvatarName + " 님이 거래를 요청 하였습니다. \n 수락 하시겠습니까?";
                break;
            case 2:
                str = requesterAvatarName + " 님이 친구를 요청 하였습니다. \n 수락 하시겠습니까?";
                break;
            case 3:
                str = requesterAvatarName + " 님이 동행을 요청 하였습니다. \n 수락 하시겠습니까?";
                break;
        }
        return str;
    }

    private void setActive(bool isActive)
    {
        // Shows or hides this popup's own GameObject, not just its contents.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
    }
}
