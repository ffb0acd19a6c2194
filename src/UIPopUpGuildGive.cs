using UnityEngine;

/// <summary>
/// Layout holder for guild donation labels, icon and gauge.
/// </summary>
public class UIPopUpGuildGive : UIPopUpBase
{
    public UILabel LBGivePoint;             // 기부 포인트
    public UILabel LBGiveValue;             // 기부 값
    public UISprite USGiveIcon;             // 기부 아이콘
    public UIProgressBar UPBGauge;          // 기부 진행률
}
