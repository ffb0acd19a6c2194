using UnityEngine;

/// <summary>
/// 길드랭킹 리스트 항목 보여주는 처리
/// </summary>
public class UIRankingItem : MonoBehaviour {
	/// <summary>
	/// Labels and icon for one guild row in the ranking list; filled in by other code.
	/// </summary>
	public UILabel	LBRanking;		// 길드랭킹
	public UISprite USGuildIcon;	// 길드이미지
	public UILabel LBGuildName;		// 길드이름
	public UILabel LBRankingPoint;	// 포인트
}
