/*
 * Shows one character slot on the title scene's character selection screen and passes its clicks
 * on to the CHARSELECT panel. Initialize stores the slot index, fills the name and level labels,
 * shows either a tribe mark or a create icon, and clears the selection highlight. It also marks
 * the slot occupied when the name is non-empty. That flag decides which click handler acts: an
 * empty slot answers only the create click, and an occupied slot answers only the select click,
 * which hands the stored slot index to the panel.
 */
using UnityEngine;

public class CharacterBtnUiInfo : MonoBehaviour
{
    [SerializeField]
    public UILabel CharacterNameLabel;
    [SerializeField]
    public UILabel CharacterLvLabel;
    [SerializeField]
    public UISprite CharacterSelectSpr;
    [SerializeField]
    public UISprite CharacterTribeIcon;
    [SerializeField]
    public UISprite CharacterCreateIcon;

    /// <summary>
    /// True when the slot holds a character, that is, when the name given to the last reset was
    /// non-empty.
    /// </summary>
    private bool isActivate;

    /// <summary>
    /// Slot index from Initialize, used to read this slot's avatar level info and as the argument
    /// to the panel's character change.
    /// </summary>
    private int currSlotIndex;

    public void Initialize(string charName, int charLv, int charTribe, int slotIndex)
    {
        reset(charName, charLv, charTribe, slotIndex);
    }

    public void IsSelectedCharacter(bool isSelected)
    {
        setCharSelectSprIcon(isSelected);
    }

    // 캐릭터 생성/캐릭터 선택
    public void OnClickCharacterCreate()
    {
        // Occupied slots ignore the create click, so only empty slots lead to character creation.
        if(isActivate == true)
        {
            return;
        }

        CHARSELECTPanelUI charSelectUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();
        if(null != charSelectUI)
        {
            charSelectUI.OnClickCharacterCreate();
        }

    }

    public void OnClickCharacterSelect()
    {
        // Empty slots ignore the select click, so only occupied slots can be chosen.
        if(isActivate == false)
        {
            return;
        }

        CHARSELECTPanelUI charSelectUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();
        if (null != charSelectUI)
        {
            charSelectUI.OnClickCharacterChange(currSlotIndex);
        }

    }

    // 캐릭터 이름 및 레벨 등 값 설정
    private void setCharNameLabel(string charName)
    {
        if (null != CharacterNameLabel)
        {
            CharacterNameLabel.text = charName;
        }
    }

    private void setCharLvLabel(int charLv)
    {
        if (null != CharacterLvLabel)
        {
            // Reads the global avatar info at currSlotIndex, so reset must store the slot index
            // before this runs.
            CharacterLvLabel.text = charLv + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currSlotIndex].mLevel);
            // A level of 0 or less hides the label, for example an empty slot initialized with
            // level 0.
            setActive(charLv > 0, CharacterLvLabel.gameObject);
        }
    }

    private void setCharTribeIcon(int tribeIndex)
    {
        string spriteName = string.Empty;

        switch(tribeIndex)
        {
            case 0:
                spriteName = "UI_MARK_JUNGPA_204X242";
                break;

            case 1:
                spriteName = "UI_MARK_SAPA_204X242";
                break;

            case 2:
                spriteName = "UI_MARK_MAGYO_204X242";
                break;

            default:
                break;
        }

        if (null != CharacterTribeIcon)
        {
            CharacterTribeIcon.spriteName = spriteName;
        }
        // Indices below 3 show the tribe mark and hide the create icon; 3 or more leaves the
        // sprite name empty and shows the create icon instead.
        if (tribeIndex < 3)
        {
            if (null != CharacterCreateIcon)
            {
                setActive(false, CharacterCreateIcon.gameObject);
            }
            if (null != CharacterTribeIcon)
            {
                setActive(true, CharacterTribeIcon.gameObject);
            }
        }
        else     //  캐릭터 생성에 대한 UI
        {
            if (null != CharacterCreateIcon)
            {
                setActive(true, CharacterCreateIcon.gameObject);
            }
            if (null != CharacterTribeIcon)
            {
                setActive(false, CharacterTribeIcon.gameObject);
            }
        }

    }

    private void setCharSelectSprIcon(bool isSelected)
    {
        if (null != CharacterSelectSpr)
        {
            setActive(isSelected, CharacterSelectSpr.gameObject);
        }
    }


    private void setActive(bool isActive, GameObject obj)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, obj);
    }

    private void reset(string charName, int charLv, int charTribe, int slotIndex)
    {
        // Set before the label setters because setCharLvLabel indexes the avatar info with it.
        currSlotIndex = slotIndex;
        setCharNameLabel(charName);
        setCharLvLabel(charLv);
        setCharTribeIcon(charTribe);
        setCharSelectSprIcon(false);
        // A zero-length name marks the slot empty, which switches click handling from selection to
        // creation.
        if(charName.Length <= 0)
        {
            isActivate = false;
        }
        else
        {
            isActivate = true;
        }

    }


}
