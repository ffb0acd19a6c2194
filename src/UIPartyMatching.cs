/*
 * A party-matching panel whose behaviour depends on partyCreateInfoType, which SetActivate sets
 * and reset puts back to -1. Type 0 shows message-table text, hides the option button and hides
 * buttons 3 and 4. Any other type shows the avatar-name title, fills the labels with message 446
 * and shows those buttons. OnClickPartyCreate, OnClickPartySearching and OnClickRecuruit5 open a
 * UIPartyDefault popup with main types 0, 2 and 1. The popup prefab is instantiated on first use
 * and reused through defaultPartySetting after that. Several handlers only log or switch on an
 * empty case.
 */
using UnityEngine;

public class UIPartyMatching : MonoBehaviour
{
    public UILabel TitleLabel;
    public GameObject[] PartyBtns;
    public UILabel[] BtnLabels;
    public GameObject BtnOption;
    public GameObject[] PartyUserData;
    private UIPartyDefault defaultPartySetting;
    private int partyCreateInfoType;

    public void Initialize()
    {
        initialize();
    }

    public void OnClickPartyCreate()
    {
        if (null != defaultPartySetting)
        {
            defaultPartySetting.SetActiveType(0, 0, true, true);
        }
        else
        {
            loadPartyDefaultSetting(0, 0);
        }
    }

    public void OnClickPartySearching()
    {
        Debug.Log("!!!!!" + partyCreateInfoType);
        // Searching opens only while the panel is in type 0.
        if (0 != partyCreateInfoType) return;

        if (null != defaultPartySetting)
        {
            defaultPartySetting.SetActiveType(2, 0, true, true);
        }
        else
        {
            loadPartyDefaultSetting(2, 0);
        }
    }

    public void OnClickPartyJoin()
    {
        Debug.Log("!!!!!" + partyCreateInfoType);
        switch (partyCreateInfoType)
        {
            case 0:
                break;
        }
    }

    public void OnClickRecuruit4()
    {
        Debug.Log("!!!!!" + partyCreateInfoType);
        switch (partyCreateInfoType)
        {
            case 0:
                break;
        }
    }

    public void OnClickRecuruit5()
    {
        Debug.Log("!!!!!" + partyCreateInfoType);

        switch (partyCreateInfoType)
        {
            case 0:
                break;
            default://영입 공고 수정창으로 넘어감
                // Any type other than 0 reaches this branch, including -1 after reset.
                if (null != defaultPartySetting)
                {
                    defaultPartySetting.SetActiveType(1, 0, true, true);
                }
                else
                {
                    loadPartyDefaultSetting(1, 0);
                }
                break;
        }
    }

    public void OnClickPartyOption()
    {
        switch (partyCreateInfoType)
        {
            case 0:
                break;
        }
    }

    public void OnClickPartyUserOut()
    {
        switch (partyCreateInfoType)
        {
            case 0:
                break;
        }
    }

    public void SetActivate(bool isActive, int type)
    {
        if (isActive)
        {
            // setTypeInfo runs first because setBtnLabels reads the stored partyCreateInfoType
            // field for buttons 3 and 4. When isActive is false, the panel is only hidden and
            // keeps its type.
            setTypeInfo(type);
            setTitleLabel(type);
            setOptionBtnActiveType(type);
            setPartyUserDataSet(type);

        }
        setAtivate(isActive);
    }

    public void Reset()
    {
        reset();
    }

    private void setOptionBtnActiveType(int type)
    {
        if (null != BtnOption)
        {
            switch (type)
            {
                case 0:
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnOption.gameObject);
                    break;
                default:
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnOption.gameObject);
                    break;
            }
        }
    }

    private void loadPartyDefaultSetting(int mainType, int subtype)//파티 설정창 띄우기
    {
        // The prefab is looked up under Resources by path and cloned.
        GameObject partyDefault = Instantiate(Resources.Load<GameObject>("UI_Prefab/UIPartyDefaultPopup"));
        if (null != partyDefault)
        {
            // The popup is parented under UIController and given a zero position, no rotation and
            // unit scale, so it sits at the parent's origin whatever its prefab transform was.
            partyDefault.transform.parent = UIController.Instance.transform;
            partyDefault.transform.localPosition = Vector3.zero;
            partyDefault.transform.localRotation = Quaternion.identity;
            partyDefault.transform.localScale = Vector3.one;

            defaultPartySetting = partyDefault.GetComponent<UIPartyDefault>();
            // The popup is initialised with its own UIPanel depth, then opened with the requested
            // types and registered with UIController. After that, callers reuse it through
            // defaultPartySetting instead of loading it again.
            defaultPartySetting.Initialize(partyDefault.GetComponent<UIPanel>().depth);
            defaultPartySetting.SetActiveType(mainType, subtype, true, true);
            UIController.Instance.AddCurrentSceneUIPrefabs(defaultPartySetting);

        }
    }

    private void setTitleLabel(int type)
    {
        if (null == TitleLabel) return;

        switch (type)
        {
            case 0://소규모 파티 :기본            
                UtilitySetting.SET_LABEL(TitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(116), Color.white);
                break;
            default://파티
                // The count in this suffix is fixed text and is not computed from party data.
                string labelTitle = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName + "님의 동행 (5/5)";
                UtilitySetting.SET_LABEL(TitleLabel, labelTitle, Color.white);
                break;
        }


        // This sets BtnOption the same way as setOptionBtnActiveType, so calling either one gives
        // the same button state.
        if (null != BtnOption)
        {
            switch (type)
            {
                case 0:
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnOption.gameObject);
                    break;
                default:
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnOption.gameObject);
                    break;
            }
        }
    }

    private void setBtnLabels(int type)//하단의 버튼알아서 없어지게
    {
        if (null == BtnLabels) return;

        // Labels 0 to 2 follow the type argument. Each one is skipped if its entry is null, but
        // the array must still have at least five entries.
        if (null != BtnLabels[0])
        {
            switch (type)
            {
                case 0:
                    UtilitySetting.SET_LABEL(BtnLabels[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(434), Color.white);
                    break;
                default:
                    UtilitySetting.SET_LABEL(BtnLabels[0], string.Empty, Color.white);
                    break;
            }

        }
        if (null != BtnLabels[1])
        {
            switch (type)
            {
                case 0:
                    UtilitySetting.SET_LABEL(BtnLabels[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(435), Color.white);
                    break;
                default:
                    UtilitySetting.SET_LABEL(BtnLabels[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(446), Color.white);
                    break;
            }
        }
        if (null != BtnLabels[2])
        {
            switch (type)
            {
                case 0:
                    UtilitySetting.SET_LABEL(BtnLabels[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(436), Color.white);
                    break;
                default:
                    UtilitySetting.SET_LABEL(BtnLabels[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(446), Color.white);
                    break;
            }
        }
        // Buttons 3 and 4 follow the partyCreateInfoType field, not the argument. In initialize
        // the field is 0 on the first call, which hides them, and -1 after an earlier reset, which
        // shows them. PartyBtns entries are not null-checked.
        if (0 != partyCreateInfoType)
        {
            if (null != BtnLabels[3])
            {
                UtilitySetting.SET_LABEL(BtnLabels[3], S03_DATA_OBJECT.Instance.GET_MESSAGE(446), Color.white);

            }
            if (null != BtnLabels[4])
            {

                UtilitySetting.SET_LABEL(BtnLabels[4], S03_DATA_OBJECT.Instance.GET_MESSAGE(446), Color.white);
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PartyBtns[3].gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PartyBtns[4].gameObject);

        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PartyBtns[3].gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PartyBtns[4].gameObject);
        }
    }

    private void setTypeInfo(int type)
    {
        partyCreateInfoType = type;
        setBtnLabels(partyCreateInfoType);
    }

    private void setPartyUserDataSet(int type)
    {
        // Every PartyUserData entry is hidden whatever the type is.
        for (int i = 0; i < PartyUserData.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PartyUserData[i].gameObject);
        }
        switch (type)
        {
            case 0:
                break;
        }
    }

    private void initialize()
    {
        // Labels are set for type 0 before reset hides the panel and sets the type to -1.
        setBtnLabels(0);
        reset();
    }

    private void setAtivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    private void reset()
    {
        partyCreateInfoType = -1;
        setAtivate(false);
    }
}
