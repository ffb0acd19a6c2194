/// <summary>
/// Player action numbers (G_ACTION_INFO.mIndex): 3 is the idle of weapon 1, 7 the run of weapon 1,
/// 51 to 53 the jump start, rise and top.
/// </summary>
public enum ACTION_OBJECT
{
	EXECUTE_00 = 3,
	RUN_SKILL = 7,
	JUMP_START = 51,
	JUMP_DOING = 52,
	JUMP_UP = 53
}
