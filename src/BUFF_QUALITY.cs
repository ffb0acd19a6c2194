/// <summary>
/// Second index of mSkillBuffInfo.
/// </summary>
public enum BUFF_QUALITY
{
	GOOD = 0
}
