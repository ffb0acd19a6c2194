/*
 * Writes a member's name and level into two labels; both labels must be assigned.
 */
using UnityEngine;

public class UIMapSignMemberItem : MonoBehaviour {

	public UILabel LBName;
	public UILabel LBLevel;

	public void Set(string name, int level)
	{
		LBName.text = name;
		LBLevel.text = level.ToString();
	}
}
