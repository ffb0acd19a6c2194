/*
 * Displays experience progress. Initialization and update both read the fraction from
 * UtilitySetting.GetCurrLevelUpExperiencePercent and feed it to the progress bar and a percent
 * label.
 */
using UnityEngine;

public class UIInGameExp : MonoBehaviour
{
	public UIProgressBar UPExp = null;
    public UILabel ExpLabel = null;
    public UILabel LB_Exp = null;


	public void InitialzeSetData()
    {
        setExpData(UtilitySetting.GetCurrLevelUpExperiencePercent());
    }

    public void UpdateExpData()
    {
        setExpData(UtilitySetting.GetCurrLevelUpExperiencePercent());
    }

    /// <summary>
    /// 경험치 게이지 설정
    /// 
    /// 남은 퍼센트 숫자는 소숫점 2째 자리에서 반올림입니다~!
    /// </summary>
    private void setExpData(float value)
    {
        setExpGauge(value);
        // The value is a fraction from 0 to 1 that is scaled to a percent with two decimals; for
        // example, 0.4567 becomes "45.67%".
        setExpGaugeLabel(string.Format("{0:F2}%", value * 100.0f));
    }

    private void setExpGauge(float value)
    {
        if (null != UPExp)
        {
            UPExp.value = value;
        }
    }

    private void setExpGaugeLabel(string message)
    {
        if (null != ExpLabel)
        {
            UtilitySetting.SET_LABEL(ExpLabel, message, Color.white);
        }
    }

    private void setExpLabel()
    {
        if (null != LB_Exp)
        {
            UtilitySetting.SET_LABEL(LB_Exp, S03_DATA_OBJECT.Instance.GET_MESSAGE(128), Color.white);
        }
    }

    /// <summary>
    /// 초기화 시 화면에서의 배치~
    /// </summary>
    private void reset()
    {
        // Sets the caption from message 128, blanks the percent text and empties the gauge.
        setExpLabel();
        setExpGaugeLabel(string.Empty);
        setExpGauge(0.0f);
    }
}
