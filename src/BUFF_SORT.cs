/// <summary>
/// First index of mSkillBuffInfo; 8 is the move speed.
/// </summary>
public enum BUFF_SORT
{
	MOVE = 8
}
