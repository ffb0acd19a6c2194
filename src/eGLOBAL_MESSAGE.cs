/// <summary>
/// GET_MESSAGE numbers; NEWLIFE is the first zone name (zone n is NEWLIFE + n - 1).
/// </summary>
public enum eGLOBAL_MESSAGE
{
	NEWLIFE = 265,
	CUPPOINPUTBTN = 541,
	VERSION_INFO,
	CHARACTER_NAME,
	MEMBER_NUMBER,
	ACCOUNT,
	QUESTION,
	LOG_OUT
}
