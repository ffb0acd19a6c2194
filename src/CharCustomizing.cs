using UnityEngine;

/// <summary>
/// Customizing step of character creation: the preset model, the nickname input and the
/// description of the chosen weapon.
/// </summary>
public class CharCustomizing : MonoBehaviour
{
	public CharPreset CharPreset;
	public UIInput InputUserNickName;
	public UILabel UserInputNickNameLabel;
	/// <summary>
	/// One description object per weapon kind, kind 1 first.
	/// </summary>
	public GameObject[] WeaponDescObjs;

	public void Initialize()
	{
		reset(0);
	}

	/// <summary>
	/// Clears the preset model. Type 0 also empties the nickname; type 1 (going on to the preview)
	/// keeps it and the preset choices.
	/// </summary>
	public void Reset(int type)
	{
		reset(type);
	}

	public void SetActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	public void SetCurrTribeCharPresets(int tribeIndex, int genderIndex)
	{
		CharPreset.SetPresets(tribeIndex, genderIndex);
		SetCurrSelectWeaponDesc(CharPreset.CurrSelectWeaponIndex);
	}

	/// <summary>
	/// Shows only the description of weapon kind selectWeaponIndex.
	/// </summary>
	public void SetCurrSelectWeaponDesc(int selectWeaponIndex)
	{
		if (null == WeaponDescObjs)
		{
			return;
		}

		for (int i = 0; i < WeaponDescObjs.Length; i++)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(i == selectWeaponIndex - 1, WeaponDescObjs[i]);
		}
	}

	private void reset(int type)
	{
		CharPreset.ClearChar3DModel();

		if (0 == type)
		{
			InputUserNickName.value = string.Empty;
		}
	}
}
