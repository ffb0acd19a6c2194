/*
 * Fills the tribe information panel of the selection screen for one of three tribes, indexed 0 to
 * 2. Initialize builds the three tribe colors, prefills the labels for tribe 0 and hides the first
 * three tribe sprites. SetSelectTribeInfo then rewrites the name label, the description labels,
 * the visible tribe sprite and the blur effect color for the chosen index. The color table is
 * created only in reset, so Initialize has to run before SetSelectTribeInfo, whose description and
 * blur steps read that table.
 */
using UnityEngine;

public class TribeInfo : MonoBehaviour
{
    [SerializeField]
    public UILabel TribeNameLabel;
    [SerializeField]
    public UILabel[] TribeDescLabel;
    [SerializeField]
    public GameObject[] TribeUISpr;
    [SerializeField]
    public UISprite TribeEffectBlurSpr;

    /// <summary>
    /// One entry per tribe index, filled by setColor during reset.
    /// </summary>
    private Color[] tribeColor;

    public void Initialize()
    {
        reset();
    }

    public void SetSelectTribeInfo(int currSelectTribeIndex)
    {
        // A negative index leaves the whole panel unchanged.
        if (currSelectTribeIndex < 0)
        {
            return;
        }

        setTribeNameLabel(currSelectTribeIndex);
        setTribeDescLabel(currSelectTribeIndex);
        setActiveTribeUISpr(currSelectTribeIndex);
        setEffectBlurColor(currSelectTribeIndex);

    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }


    private void setEffectBlurColor(int selectTribeIndex)
    {
        Color tmpCol = Color.black;

        // Indices 0 to 2 take that tribe's color, and any other index gives black.
        switch (selectTribeIndex)
        {
            case 0:
                tmpCol = tribeColor[0];
                break;
            case 1:
                tmpCol = tribeColor[1];
                break;
            case 2:
                tmpCol = tribeColor[2];
                break;
            default:
                tmpCol = Color.black;
                break;
        }

        if (null != TribeEffectBlurSpr)
        {
            TribeEffectBlurSpr.color = tmpCol;
        }
    }



    // 캐릭터 선택 - 캐릭터명 위젯 색상 변경 (그라데이션)
    private void setTribeNameLabel(int currSelectTribeIndex)
    {
        if (TribeNameLabel == null)
        {
            return;
        }

        int msgIdx = -1;

        // The top of the gradient is always white; only the bottom color changes per tribe.
        TribeNameLabel.gradientTop = new Color32(255, 255, 255, 255);

        // Name messages are 61, 67 and 73, six apart per tribe; an index outside 0 to 2 keeps -1
        // and leaves the previous bottom color.
        switch (currSelectTribeIndex)
        {
            case 0:
                msgIdx = 61;
                TribeNameLabel.gradientBottom = new Color32(194, 236, 255, 255);
                break;
            case 1:
                msgIdx = 67;
                TribeNameLabel.gradientBottom = new Color32(231, 202, 255, 255);
                break;
            case 2:
                msgIdx = 73;
                TribeNameLabel.gradientBottom = new Color32(255, 172, 172, 255);
                break;
            default:
                break;
        }

        UtilitySetting.SET_LABEL_FIXCOLOR(TribeNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIdx));
    }

    // 캐릭터 선택 - 설명 위젯      (0 : 종파 설명, 1-3 : 종파 스킬 설명, 4 : 그룹별 각 캐릭터 설명)
    private void setTribeDescLabel(int currSelectTribeIndex)
    {
        if (TribeDescLabel == null)
        {
            return;
        }

        if (currSelectTribeIndex < 0)
        {
            return;
        }
        if (currSelectTribeIndex > 3)
        {
            return;
        }

        int msgIdx = -1;

        // Each description starts one message after that tribe's name, for example 68 for tribe 1.
        switch(currSelectTribeIndex)
        {
            case 0:
                msgIdx = 62;
                break;
            case 1:
                msgIdx = 68;
                break;
            case 2:
                msgIdx = 74;
                break;
            default:
                break;
        }

        UtilitySetting.SET_LABEL(TribeDescLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIdx), tribeColor[currSelectTribeIndex]);
        // Label i gets message msgIdx + i, so for tribe 2 the labels get 74, 75, 76 and so on,
        // including label 0 written just above.
        for(int i = 0; i < TribeDescLabel.Length; i++)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(TribeDescLabel[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIdx + i));    
        }

        // Label 4 is written last with message 514 plus the tribe index, for example 516 for tribe
        // 2, replacing what the loop put there.
        UtilitySetting.SET_LABEL(TribeDescLabel[4], S03_DATA_OBJECT.Instance.GET_MESSAGE(514 + currSelectTribeIndex), Color.white);

    }

    private void setActiveTribeUISpr(int selectTribeIndex)
    {
        if (selectTribeIndex < 0)
        {
            return;
        }

        // An index past the end of the array leaves every sprite as it is; otherwise exactly one
        // sprite is shown.
        if (selectTribeIndex >= TribeUISpr.Length)
        {
            return;
        }

        for (int i = 0; i < TribeUISpr.Length; i++)
        {
            if (i == selectTribeIndex)
            {
                setTribeUISpr(i, true);
            }
            else
            {
                setTribeUISpr(i, false);
            }
        }

    }

    private void setTribeUISpr(int index, bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, TribeUISpr[index].gameObject);
    }

    private void setColor()
    {
        tribeColor = new Color[3];

        tribeColor[0] = new Color32(154, 237, 255, 255);
        tribeColor[1] = new Color32(211, 148, 255, 255);
        tribeColor[2] = new Color32(239, 0, 0, 255);
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void reset()
    {
        // Must run first, because setTribeDescLabel reads tribeColor for tribe 0.
        setColor();

        setTribeNameLabel(0);
        setTribeDescLabel(0);

        // Hides the first three tribe sprites, so none shows before a selection.
        setTribeUISpr(0, false);
        setTribeUISpr(1, false);
        setTribeUISpr(2, false);
    }

}
