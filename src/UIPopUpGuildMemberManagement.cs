using UnityEngine;

/// <summary>
/// Layout holder for member grade and info labels; no behavior is defined here.
/// </summary>
public class UIPopUpGuildMemberManagement : UIPopUpBase
{
    public UILabel LBTitleSetting;          // 설정 제목
    public UILabel LBGradeChange;           // 등급 변경 라벨
    public UILabel LBMaster;                // 문주 라벨
    public UILabel LBOfficer;               // 간부 라벨
    public UILabel LBUnit;                  // 단원 라벨
    public UILabel LBUse;                   // 사용 라벨
    public UILabel LBUnUse;                 // 미사용 라벨
    public UILabel LBLevel;                 // 레벨 라벨
    public UILabel LBName;                  // 이름 라벨
    public UILabel LBTribe;                 // 문파 라벨
    public UILabel LBJopPotion;             // 직급 라벨
}
