using UnityEngine;

/// <summary>
/// Default look of a new character for a tribe and gender, shown as a 3D model. TribeSelect shows
/// it while a tribe is picked; CharCustomizing holds the choices that CHARCREATEPanelUI sends with
/// the create request.
/// </summary>
public class CharPreset : MonoBehaviour
{
	/// <summary>
	/// Gender from 0; hair and face are model numbers; weapon is the kind 1 to 3.
	/// </summary>
	public int CurrSelectGenderIndex { get; private set; }
	public int CurrSelectHairIndex { get; private set; }
	public int CurrSelectFaceIndex { get; private set; }
	public int CurrSelectWeaponIndex { get; private set; }

	private GameObject[] charModelObjs;

	public void SetPreset_TribeSelect(int tribeIndex, int genderIndex)
	{
		SetPresets(tribeIndex, genderIndex);
	}

	/// <summary>
	/// Picks the first hair, face and weapon of the tribe and gender and shows that model in place
	/// of the last one.
	/// </summary>
	public void SetPresets(int tribeIndex, int genderIndex)
	{
		CurrSelectGenderIndex = genderIndex;
		CurrSelectHairIndex = 1;
		CurrSelectFaceIndex = 1;
		CurrSelectWeaponIndex = 1;

		ClearChar3DModel();
		charModelObjs = CharPreview.LoadCharModel(tribeIndex, CurrSelectGenderIndex, CurrSelectHairIndex, CurrSelectFaceIndex, CurrSelectWeaponIndex);
	}

	public void ClearChar3DModel()
	{
		CharPreview.ClearCharModel(charModelObjs);
		charModelObjs = null;
	}
}
