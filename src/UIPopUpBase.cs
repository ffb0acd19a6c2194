/*
 * Holds a popup's title label and two description labels, with no logic.
 */
using UnityEngine;

public class UIPopUpBase : MonoBehaviour 
{
    public UILabel  LBTitle; // 타이틀
    public UILabel  LBDesc_B; // 내용

    public UILabel  LBDesc_S; // 내용
}
