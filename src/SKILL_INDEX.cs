/// <summary>
/// Player action numbers of swimming.
/// </summary>
public enum SKILL_INDEX
{
	SWIM_IDLE = 109,
	SWIM_MOVE = 110
}
