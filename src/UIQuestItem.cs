using UnityEngine;

/// <summary>
/// 의뢰소 리스트항목 보여주는 처리
/// </summary>
public class UIQuestItem : MonoBehaviour {
	public UILabel LBQuestTitle;	// 제목
	public UILabel LBRewardName_1;	// 보상이름1
	public UILabel LBRewardName_2;	// 보상이름2
	public UILabel LBRewardCount_1;  // 보상1수량
	public UILabel LBRewardCount_2;  // 보상2수량
	public UISprite USReward_1;	// 보상아이콘1
	public UISprite USReward_2;	// 보상아이콘2
	/// <summary>
	/// Button object for claiming the quest reward; this script holds only references and sets no
	/// state itself.
	/// </summary>
	public GameObject ReciveBtn;
}
