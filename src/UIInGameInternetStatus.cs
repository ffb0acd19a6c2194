using UnityEngine;

/// <summary>
/// Holds the sprites and label for network type, connection text and battery level.
/// </summary>
public class UIInGameInternetStatus : MonoBehaviour
{
    /// <summary>
    /// 인터넷 무선, 유선 다이나믹 하게 스왑하기 위한 스프라이트입니다.
    /// </summary>
    public UISprite SPInternetDynamic = null;

    /// <summary>
    /// 인터넷 연결 반투명 글씨 입니다.
    /// </summary>
    public UILabel LBInterNetStatus = null;

    /// <summary>
    /// 배터리 상태를 미리 보여줄 스프라이트입니다.
    /// </summary>
    public UISprite SPBatteryStatus = null;

    public void SetInterNetIntensityIcon()
    {

    }

    public void SetInterNetStatusText()
    {

    }

    public void SetBatteryIcon()
    {

    }

}
