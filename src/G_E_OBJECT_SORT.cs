/// <summary>
/// Effect sort, the first argument of InGameManager.CREATE_EFFECT_OBJECT.
/// </summary>
public enum G_E_OBJECT_SORT
{
	G_OBJECT_SORT_EFFECT = 5
}
