/// <summary>
/// Scene numbers kept in S01_GLOBAL_OBJECT.mPRESENT_SCENE_NUMBER: 1 is the title and 7 the game (literals
/// elsewhere), so patch and loading must differ from both.
/// </summary>
public static class MY_GLOBAL
{
	public static class SCENE_TYPE
	{
		public const int M01_PATCH = 0;
		public const int M06_LOADING = 6;
	}
}
