using UnityEngine;

/// <summary>
/// Holds references to the auto-progress and revive buttons.
/// </summary>
public class UIInGameExtraBtn : MonoBehaviour
{
    /// <summary>
    /// 자동진행 버튼 입니다.
    /// </summary>
    public GameObject AutoBtn = null;

    /// <summary>
    /// 부활 버튼 입니다.
    /// </summary>
    public GameObject RestoreBtn = null;
}
