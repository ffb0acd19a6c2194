// Stand-in of the Play Games SDK's ResponseStatus. Failures are below Success; every value at or
// above Success is a success (CommonTypesUtil.StatusIsSuccess relies on it).
namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
		Success = 1
	}
}
