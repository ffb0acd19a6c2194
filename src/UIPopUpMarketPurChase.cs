using UnityEngine;

/// <summary>
/// Layout holder for item price, requirement and three option rows; the three indices of each
/// option group are meant to line up.
/// </summary>
public class UIPopUpMarketPurChase : UIPopUpBase
{
    public UILabel LBPurChaseMoney;         // 결제금액
    public UILabel LBPurChaseDesc;          // 설명

    public UILabel LBDemandLevel;                // 요구 레벨
    public UILabel LBItemOption_1;               // 옵션 (1)
    public UILabel LBItemOption_2;               // 옵션 (2)
    public UILabel LBItemOption_3;               // 옵션 (3)

    public UILabel LBItemDemandLevel;            // 아이템 요구 레벨
    public UILabel LBItemName;                   // 아이템 이름

    public UILabel LBItemOption_1_Value;         // 아이템 옵션 (1) 값
    public UILabel LBItemOption_2_Value;         // 아이템 옵션 (2) 값
    public UILabel LBItemOption_3_Value;         // 아이템 옵션 (3) 값

    public UILabel LBAddOption_1;                // 첨가 옵션 (1) 
    public UILabel LBAddOption_2;                // 첨가 옵션 (2)
    public UILabel LBAddOption_3;                // 첨가 옵션 (3)

    public UILabel LBPurChaseGold;               // 구매 금액
    public UILabel LBPurChaseSilver;             // 구매 은전
}
