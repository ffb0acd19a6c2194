using UnityEngine;

/// <summary>
/// Nickname panel of the character creation screen; CHARCREATEPanelUI shows and hides it.
/// </summary>
public class CharNickName : MonoBehaviour
{
	public void SetActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}
}
