// Stand-in of the Unity engine: KeyCode (Unity's values of the keys the scripts test).
namespace UnityEngine
{
	public enum KeyCode
	{
		A = 97,
		D = 100,
		K = 107,
		L = 108,
		S = 115,
		W = 119,
		KeypadEnter = 271
	}
}
