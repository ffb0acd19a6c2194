/// <summary>
/// Tab of the left quick menu; the first tab is the quest info.
/// </summary>
public enum E_QUICK_MENU_TAB_CONTENTS
{
	QUEST_INFO
}
