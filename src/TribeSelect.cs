/*
 * Drives the tribe selection step: three tribe buttons, two description labels, the tribe
 * information panel and the character preset. A button handler marks its button as selected,
 * writes the tribe's heading and description, records CurrSelectTribeIndex, and then has the
 * preset and the information panel show that tribe. Initialize starts with no tribe chosen and the
 * default message. Reset does the same, resets every button again and clears the 3D model.
 */
using UnityEngine;

public class TribeSelect : MonoBehaviour
{
    /// <summary>
    /// Holds -1 until a tribe button is clicked, then 0, 1 or 2 to match the handler.
    /// </summary>
    public int CurrSelectTribeIndex { get; private set; }

    [SerializeField]
    public UILabel MiddleDescLabel;
    [SerializeField]
    public UILabel TribeDescLabel;

    [SerializeField]
    public TribeUI[] TribeBtnUI;

    [SerializeField]
    public TribeInfo TribeInfoUI;
    [SerializeField]
    public CharPreset CharPreset;

    public void Initialize()
    {
        reset();
    }

    public void Reset()
    {
        reset();

        resetTribeSelectUI();

        CharPreset.ClearChar3DModel();
    }

    // 정파 버튼 선택 시
    public void OnClickJUNGPABtn()
    {
        setSelectTribeUI(0);

        // Runs after setSelectTribeUI, so CurrSelectTribeIndex already holds the new tribe when
        // the preset and info panel update.
        CharPreset.SetPreset_TribeSelect(0, 0);
        TribeInfoUI.SetSelectTribeInfo(0);
    }

    // 사파 버튼 선택 시
    public void OnclickSAPABtn()
    {
        setSelectTribeUI(1);

        CharPreset.SetPreset_TribeSelect(1, 0);
        TribeInfoUI.SetSelectTribeInfo(1);
    }

    // 마교 버튼 선택 시
    public void OnClickMAGYOBtn()
    {
        setSelectTribeUI(2);

        CharPreset.SetPreset_TribeSelect(2, 0);
        TribeInfoUI.SetSelectTribeInfo(2);
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }



    private void initializeTribeSelectUI()
    {
        for (int arrayLength = 0; arrayLength < TribeBtnUI.Length; arrayLength++)
        {
            TribeBtnUI[arrayLength].Initialize();
        }

        // Button 0 shows its selection marker here even though CurrSelectTribeIndex stays -1.
        for (int arrayLength = 0; arrayLength < TribeBtnUI.Length; arrayLength++)
        {
            if (arrayLength == 0)
            {
                TribeBtnUI[arrayLength].OnTribeSelect(true);
            }
            else
            {
                TribeBtnUI[arrayLength].OnTribeSelect(false);
            }
        }

    }

    private void resetTribeSelectUI()
    {
        for (int arrayLength = 0; arrayLength < TribeBtnUI.Length; arrayLength++)
        {
            TribeBtnUI[arrayLength].Reset();
        }

        // The markers end with button 0 shown, the same state Initialize leaves.
        for (int arrayLength = 0; arrayLength < TribeBtnUI.Length; arrayLength++)
        {
            if (arrayLength == 0)
            {
                TribeBtnUI[arrayLength].OnTribeSelect(true);
            }
            else
            {
                TribeBtnUI[arrayLength].OnTribeSelect(false);
            }
        }
    }


    private void setSelectTribeUI(int tribeIndex)
    {
        if (tribeIndex < 0)
        {
            // A negative index changes nothing, not even the stored selection.
            return;
        }
        if (tribeIndex > TribeBtnUI.Length)
        {
            return;
        }

        for (int i = 0; i < TribeBtnUI.Length; i++)
        {
            if (i == tribeIndex)
            {
                TribeBtnUI[i].OnTribeSelect(true);
            }
            else
            {
                TribeBtnUI[i].OnTribeSelect(false);
            }
        }

        // The labels are updated before the index is stored.
        setCurrTribeDescLabel(tribeIndex);

        CurrSelectTribeIndex = tribeIndex;
    }

    private void setCurrTribeDescLabel(int tribeIndex)
    {
        // Tribe t uses heading message 53 + 2t and description 54 + 2t; for example, tribe 1 gives
        // 55 and 56.
        switch (tribeIndex)
        {
            case 0:
                setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(53), false);
                setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(54));
                break;
            case 1:
                setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(55), false);
                setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(56));
                break;
            case 2:
                setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(57), false);
                setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(58));
                break;
            default:
                break;
        }
    }

    private void setMissleDescLabel(string text, bool isDefault = true)
    {
        if (null != MiddleDescLabel)
        {
            // Default text uses size 30; tribe headings pass false and get size 50.
            if(isDefault)
            {
                MiddleDescLabel.fontSize = 30;
            }
            else
            {
                MiddleDescLabel.fontSize = 50;
            }

            UtilitySetting.SET_LABEL(MiddleDescLabel, text, Color.white);
        }
    }

    private void setTribeDescLabel(string text)
    {
        if (null != TribeDescLabel)
        {
            UtilitySetting.SET_LABEL(TribeDescLabel, text, Color.black);
        }
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void reset()
    {
        // -1 marks that no tribe has been chosen yet.
        CurrSelectTribeIndex = -1;
        initializeTribeSelectUI();
        // Before any selection, message 52 is shown at size 30 with an empty description.
        setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(52));
        setTribeDescLabel(string.Empty);
    }


}
