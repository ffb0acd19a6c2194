/// <summary>
/// Holds sizeOfInt, the byte size of int, which C# fixes at 4.
/// </summary>
public static class U03_CONFIG
{
	public const int sizeOfInt = sizeof(int);
}
