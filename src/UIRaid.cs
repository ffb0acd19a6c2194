using UnityEngine;

/// <summary>
/// 경쟁범 프리팹 관련 UI 스크립트
/// </summary>
public class UIRaid : MonoBehaviour {
}
