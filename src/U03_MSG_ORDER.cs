/// <summary>
/// BroadCastMessenger ids of the improve, level-up and melt results (UIChar_Enhance, UIChar_Upward,
/// UIChar_Melt listen for them).
/// </summary>
public enum U03_MSG_ORDER
{
	Broad_UI_UpdateItemImproveInfo = 12,
	Broad_UI_UpdateItemLevelUpInfo = 15,
	Broad_UI_UpdateItemMeltInfo = 17
}
