using UnityEngine;

// 파티- 파티 멤버 숫자
// 파티 - 아이템 분배방식
// 파티 - 빠른 파티 참가 여부
// 파티 - 최종 확인 버튼 과 취소버튼
// 파티 - 옵션 변경에 대한 버튼 
public class UIPartyDefault : UIObj
{
    public UILabel TitleLabel;
    public UILabel PartyMemberCntLabel;
    public UILabel ItemDistributeLabel;
    public UILabel QuickPartyJoinLabel;

    public UILabel OptionSaveBtnLabel;
    public UILabel PartyCancelBtnLabel;
    public UILabel PartyConfirmBtnLabel;
    public UILabel PartyOUTBtnLabel;

    public UILabel ItemDistribute_EachLabel;
    public UILabel ItemDistribute_TurnLabel;

    public UILabel QuickPartyJoin_Y_Label;
    public UILabel QuickPartyJoin_N_Label;

    public UIInput partyInviteUserNickNameInput;            // 닉네임 입력 필드
    public UILabel PartyInviteUserNickNameLabel;            // 닉네임 입력 라벨

    // 파티 3가지 타입들 버튼 루트 
    public GameObject[] Btns;

    // 파티 원 숫자 버튼들
    public GameObject[] PartyMemeberCntBtns;

    // 아이템 분배 버튼들
    public GameObject[] ItemDistributeBtns;

    // 빠른 파티 참가 버튼들
    public GameObject[] QuickJoinPartyBtns;

    public GameObject[] ContentsRoot;       // 변경될 파티 타입 루트 게임 오브젝트 

    public GameObject BtnRoot;              // 하단 버튼 루트

    public UIPartySearchingScrollView ScrollView;

    private bool isPartyOwner = false;
    private int currPartyMemberCnt;             // 2 ~ 5
    private int currItemDistributeIndex = 0;    // 0 or 1   0은 골드1 , 경험치1 ,,   1은  골드 총합 경험치 총합
    private int currQuickJoinPartyIndex = 0;    // 0 or 1 0은 참가 , 1은 불참
    private int currPopupType = 0;          // 파티 타입

    #region IUI_Obj 인터페이스
    public void SetActiveType(int type , int subType , bool partyOwner , bool isActive)     // (파티루트(0)  파티옵션변경(1) 파티초대(2) ) 파티만들기 (0) 파티 옵션변경(1)   , true : 파티 오너 false: 파티 오너 아님. UIActive true or false
    {
        isPartyOwner = partyOwner;
        setCurrActiveContentsType(type);
        setCurrDefaultPopupType(subType);
        Setactivate(isActive);         // UI 활성화 on / off
    }

    // 파티원수 버튼들
    public void OnClickPartyMember2()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currPartyMemberCnt = 2;
        setDefaultSettingPartyMemberCnt();
    }

    public void OnClickPartyMember3()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currPartyMemberCnt = 3;
        setDefaultSettingPartyMemberCnt();
    }

    public void OnClickPartyMember4()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currPartyMemberCnt = 4;
        setDefaultSettingPartyMemberCnt();
    }

    public void OnClickPartyMember5()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currPartyMemberCnt = 5;
        setDefaultSettingPartyMemberCnt();
    }

    // 아이템 분배 방식 버튼들
    // 개인 취득 코인 1, 경험치 1.. 
    public void OnClickItemDistribute_EACH()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currItemDistributeIndex = 0;
        setDefaultSettingPartyItemDistribute();
    }

    // 개인 취득 코인 총합, 경험치 총합
    public void OnClickItemDistribute_TURN()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currItemDistributeIndex = 1;
        setDefaultSettingPartyItemDistribute();

    }

    // 빠른 파티 참가 버튼들
    public void OnClickQuickJoinParty_Y()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currQuickJoinPartyIndex = 0;
        setDefaultSettingPartyQuickJoin();
    }

    public void OnClickQuickJoinParty_N()
    {
        if (isPartyOwner == false)
        {
            return;
        }
        currQuickJoinPartyIndex = 1;
        setDefaultSettingPartyQuickJoin();
    }

    // 최종 확인 버튼들.. 생성과 ,..
    public void OnClickPartyCreate()
    {
        if(currPopupType == (int)GlobalEnumList.PARTY_TYPE.PARTY_OPTION_CHANGE)         // 파티 옵션 변경 인 경우
        {
            OnClickExit();
        }
        else
        {
            OnClickExit();
        }
    }

    // 파티 옵션 적용 ( 파티원이 될 수 없음, 파티원일경우 버튼이 비활성화 되어있다. )
    public void OnClickPartyOptionSave()
    {
        if(isPartyOwner == false)
        {
#if UNITY_EDITOR
            Debug.LogWarningFormat("{0} This user does not owner to party -_- ! ", GetType().ToString());
#endif
            return;
        }
    }

    // 파티아웃.(파티원 일 때만 버튼 활성화, 파티 오너가 될 수 없음 )
    public void OnClickPartyOut()
    {
        if (isPartyOwner == true)
        {
#if UNITY_EDITOR
            Debug.LogWarningFormat("{0} This user owner to party -_- ! ", GetType().ToString());
#endif
            return;
        }
    }

    // 종료버튼
    public void OnClickExit()
    {
        reset();
    }
    #endregion
    
    #region // 파티 인터페이스 함수
    public override void Initialize(int depth)          // 하나의 UI (부모) 만 초기화 해준다.
    {
        // 파티는 항상 루트 UI 를 먼저 킨다.
        // 추후 SetActiveType 을 하면 적절한 상황에 맞게 UI 실행
        base.setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject); // UI 변수에 값 셋팅
        reset();
        initialize();                               // 초기화.
        base.Initialize(depth);                     // 파티 정적데이타.. 계산
    }

    public override void DeInitialize()     // 해당 UI 를 Destroy 될때 들어온다.
    {
        base.DeInitialize();                // 파티 정적데이타 파기
    }

    public override void ActivateUI()       // 해당 UI 가 SetActive(true) 가 될때 들어온다.
    {
        setactivate(true);
        base.ActivateUI();
    }

    public override void DeActivateUI()     // 해당 UI의 SetActivE(false) 될때 들어온다. 
    {
        setactivate(false);
        base.DeActivateUI();
    }
    #endregion

    // 현재 어떤 타입으로 파티창을 볼지..
    private void setCurrActiveContentsType(int type)
    {
        currPopupType = type;
        if(null == ContentsRoot)
        {
            return;
        }

        switch (type)
        {
            case (int)GlobalEnumList.PARTY_TYPE.ROOT:                        // 파티 루트 일때..
                {
                    if(null != ContentsRoot[0])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ContentsRoot[0].gameObject);
                    }
                    if(null != ContentsRoot[1])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[1].gameObject);
                    }
                    if(null != ContentsRoot[2])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[2].gameObject);
                    }
                    if(null != BtnRoot)
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
                    }
                }
                break;
            case (int)GlobalEnumList.PARTY_TYPE.PARTY_OPTION_CHANGE:                         // 파티 옵션 변경 일때..
                {
                    if(null != ContentsRoot[0])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[0].gameObject);
                    }
                    if(null != ContentsRoot[1])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ContentsRoot[1].gameObject);
                    }
                    if(null != ContentsRoot[2])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[2].gameObject);
                    }
                    if(null != BtnRoot)
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
                    }
                }
                break;
            case (int)GlobalEnumList.PARTY_TYPE.PARTY_JOIN:                                 // 파티 초대 일때..
                {
                    if(null != ContentsRoot[0])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[0].gameObject);
                    }
                    if(null != ContentsRoot[1])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ContentsRoot[1].gameObject);
                    }
                    if(null != ContentsRoot[2])
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ContentsRoot[2].gameObject);
                    }
                    if(null != BtnRoot)
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnRoot.gameObject);
                    }
                }
                break;
        }

    }

    // 현재 파티 타입에 따른 버튼 변화
    private void setCurrDefaultPopupType(int type)
    {
        switch (type)
        {
            // 파티 생성 팝업
            case (int)GlobalEnumList.PARTY_TYPE.CREATE:
                {
                    Btns[0].gameObject.SetActive(true);
                    Btns[1].gameObject.SetActive(false);
                    Btns[2].gameObject.SetActive(false);
                }
                break;
            case (int)GlobalEnumList.PARTY_TYPE.PARTY_OPTION_CHANGE:       // 파티 옵션 변경
                {
                    Btns[0].gameObject.SetActive(false);
                    Btns[1].gameObject.SetActive(true);
                    Btns[2].gameObject.SetActive(true);
                }
                break;
            case (int)GlobalEnumList.PARTY_TYPE.PARTY_JOIN:
                {
                    Btns[0].gameObject.SetActive(false);
                    Btns[1].gameObject.SetActive(true);
                    Btns[2].gameObject.SetActive(false);
                }
                break;
            case (int)GlobalEnumList.PARTY_TYPE.INVITE:                  // 파티 초대
                {
                    Btns[0].gameObject.SetActive(true);
                    Btns[1].gameObject.SetActive(false);
                    Btns[2].gameObject.SetActive(false);
                }
                break;
        }
    }

    #region   정적 데이타
    // 퀵 파티 참가  - Yes
    private void setQuickPartyJoin_YLabel()
    {
        if(null != QuickPartyJoin_Y_Label)
        {
            UtilitySetting.SET_LABEL(QuickPartyJoin_Y_Label , S03_DATA_OBJECT.Instance.GET_MESSAGE(445) , Color.white);
        }
    }

    // 퀵 파티 참가  - No
    private void setQuickPartyJoin_NLabel()
    {
        if (null != QuickPartyJoin_N_Label)
        {
            UtilitySetting.SET_LABEL(QuickPartyJoin_N_Label, S03_DATA_OBJECT.Instance.GET_MESSAGE(444), Color.white);
        }
    }

    // 아이템  - 개인 취득 1개
    private void setItemDistribute_EACHLabel()
    {
        if(null != ItemDistribute_EachLabel)
        {
            UtilitySetting.SET_LABEL(ItemDistribute_EachLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(442), Color.white);
        }
    }

    // 아이템 - 개인 취득 총합
    public void setItemDistribute_TurnLabel()
    {
        if(null != ItemDistribute_TurnLabel)
        {
            UtilitySetting.SET_LABEL(ItemDistribute_TurnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(443), Color.white);
        }
    }

    // 파티 아웃 버튼 라벨
    private void setPartyOutBtnLabel()
    {
        if(null != PartyOUTBtnLabel)
        {
            UtilitySetting.SET_LABEL(PartyOUTBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(446) , Color.white);
        }
    }
    // 파티 수정 버튼라벨.
    private void setOptionSaveBtnLabel()
    {
        if(null != OptionSaveBtnLabel)
        {
            UtilitySetting.SET_LABEL(OptionSaveBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(441) , Color.white);
        }
    }
    // 확인버튼 라벨
    private void setConfirmBtnLabel()
    {
        if(null != PartyConfirmBtnLabel)
        {
            UtilitySetting.SET_LABEL(PartyConfirmBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(434), Color.white);
        }
    }
    // 취소버튼 라벨
    private void setCancelBtnLabel()
    {
        if(null != PartyCancelBtnLabel)
        {
            UtilitySetting.SET_LABEL(PartyCancelBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(85), Color.white);
        }
    }
    // 파티  타이틀 라벨
    private void setTitleLabel()
    {
        if(null != TitleLabel)
        {
            UtilitySetting.SET_LABEL(TitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(437), Color.white);
        }
    }
    // 멤버 숫자 
    private void setPartyMemeberLabel()
    {
        if(null != PartyMemberCntLabel)
        {
            UtilitySetting.SET_LABEL(PartyMemberCntLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(438), Color.white);
        }
    }
    // 아이템 분배 방식 
    private void setItemDistributeLabel()
    {
        if(null != ItemDistributeLabel)
        {
            UtilitySetting.SET_LABEL(ItemDistributeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(439), Color.white);
        }
    }
    // 퀵파티 참가 라벨
    private void setQuickPartyJoinLabel()
    {
        if(null != QuickPartyJoinLabel)
        {
            UtilitySetting.SET_LABEL(QuickPartyJoinLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(440), Color.white);
        }
    }
    #endregion

    #region 기본 버튼들 초기화 셋팅 
    // 파티 정적 데이타 넣기.
    private void setDefaultSetting()
    {
        setDefaultSettingPartyMemberCnt();
        setDefaultSettingPartyItemDistribute();
        setDefaultSettingPartyQuickJoin();
        setCurrActiveContentsType((int)GlobalEnumList.PARTY_TYPE.ROOT);        // 파티창 루트로 뜨게
    }
    // 2 ~ 5명 체크 설정
    private void setDefaultSettingPartyMemberCnt()
    {
        int index = -1;
        switch (currPartyMemberCnt)
        {
            case 2:
                {
                    index = 0;
                }
                break;
            case 3:
                {
                    index = 1;
                }
                break;
            case 4:
                {
                    index = 2;
                }
                break;
            case 5:
                {
                    index = 3;
                }
                break;
        }
        for(int i = 0;i < PartyMemeberCntBtns.Length; i++)
        {
            if(i == index)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PartyMemeberCntBtns[i].transform.GetChild(1).gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PartyMemeberCntBtns[i].transform.GetChild(1).gameObject);
            }
        }
    }

    // 아이템 분배 
    private void setDefaultSettingPartyItemDistribute()
    {
        for(int i = 0; i < ItemDistributeBtns.Length; i++)
        {
            if(i == currItemDistributeIndex)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemDistributeBtns[i].transform.GetChild(1).gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemDistributeBtns[i].transform.GetChild(1).gameObject);
            }
        }
    }

    // 빠른파티 참가여부 체크.
    private void setDefaultSettingPartyQuickJoin()
    {
        for(int i = 0; i < QuickJoinPartyBtns.Length; i++)
        {
            if(i == currQuickJoinPartyIndex)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, QuickJoinPartyBtns[i].transform.GetChild(1).gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, QuickJoinPartyBtns[i].transform.GetChild(1).gameObject);
            }
        }
    }
    #endregion

    // 파티 초대하기 input
    private void setPartyInviteUserNickNameInput()
    {
    }
    #region 파티 초대하기 label
    /// <summary>
    /// 파티 초대 안내 문구 출력
    /// </summary>
    /// <param name="message"></param>
    private void setPartyInviteUserNickNameLabel(string message)
    {
        if(null != PartyInviteUserNickNameLabel)
        {
            UtilitySetting.SET_LABEL(PartyInviteUserNickNameLabel, message , Color.yellow);
        }
    }
    #endregion
    private void initialize()               // 기본 초기화.. UI 각각에 관련있는 함수는 외부에 따로 다 작성해놓아야함..
    {
        setTitleLabel();                // 파티 타이틀
        setPartyMemeberLabel();         // 파티원.
        setItemDistributeLabel();       // 아이템 분배
        setQuickPartyJoinLabel();       // 빠른 파티 참가 여부
        
        setCancelBtnLabel();            // 취소버튼
        setConfirmBtnLabel();           // 확인버튼

        setOptionSaveBtnLabel();        // 파티옵션 변경
        setItemDistribute_EACHLabel();  // 아이템 취득방식
        setItemDistribute_TurnLabel();
        setQuickPartyJoin_YLabel();     // Y/N 여부
        setQuickPartyJoin_NLabel();

        setDefaultSetting();            // 모든 버튼 초기화
        setScrollView();                // 해당 UI 스크롤 뷰 초기화

        setPartyInviteUserNickNameInput();      // 파티 초대 닉네임 입력필드
        setPartyInviteUserNickNameLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(467));        // 파티 초대 문구
    }
 
    // 스크롤 뷰 정보 넣기
    private void setScrollView()
    {
        if(null != ScrollView)
        {
            ScrollView.Initialize();
        }
    }

    private void reset()
    {
        isPartyOwner = false;
        currPartyMemberCnt = 2;
        currItemDistributeIndex = 0;            // 0 or 1   0은 골드1 , 경험치1 ,,   1은  골드 총합 경험치 총합
        currQuickJoinPartyIndex = 0;            // 0 or 1 0은 참가 , 1은 불참
        setactivate(false);
    }
}
