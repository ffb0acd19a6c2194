using UnityEngine;

/// <summary>
/// Last step of character creation: shows the finished character, built from the tribe, gender,
/// hair, face and weapon chosen while customizing. Also holds the model loader CharPreset uses.
/// </summary>
public class CharPreview : MonoBehaviour
{
	private GameObject[] charModelObjs;

	public void Intialize()
	{
		ClearCharacterModel();
	}

	public void SetActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	/// <summary>
	/// Indices as the creation UI holds them: tribe and gender from 0, weapon the kind 1 to 3.
	/// </summary>
	public void SetChacterData(int tribeIndex, int genderIndex, int hairIndex, int faceIndex, int weaponIndex)
	{
		ClearCharacterModel();

		charModelObjs = LoadCharModel(tribeIndex, genderIndex, hairIndex, faceIndex, weaponIndex);
	}

	public void ClearCharacterModel()
	{
		ClearCharModel(charModelObjs);
		charModelObjs = null;
	}

	/// <summary>
	/// Loads the parts like CharacterCam: 0 hair (P_001), 1 face (P_002), 2 weapon (kinds 1 to 3
	/// are P_005 to P_007; a new character has no weapon item, so its first model, 1, is shown).
	/// The paths number tribe and gender from 1, as the server does. A part that fails stays null.
	/// </summary>
	public static GameObject[] LoadCharModel(int tribeIndex, int genderIndex, int hairIndex, int faceIndex, int weaponIndex)
	{
		int tribe = tribeIndex + 1;
		int gender = genderIndex + 1;

		GameObject[] objs = new GameObject[3];
		objs[0] = loadResource(tribe, gender, 1, hairIndex);
		objs[1] = loadResource(tribe, gender, 2, faceIndex);
		if (1 <= weaponIndex && weaponIndex <= 3)
		{
			objs[2] = loadResource(tribe, gender, 4 + weaponIndex, 1);
		}

		loadCharAnim(objs, tribe, gender);

		return objs;
	}

	/// <summary>
	/// Destroyed at once, so a model loaded right after in the same frame never mixes with the
	/// old parts.
	/// </summary>
	public static void ClearCharModel(GameObject[] objs)
	{
		if (null == objs)
		{
			return;
		}

		for (int i = 0; i < objs.Length; i++)
		{
			if (null != objs[i])
			{
				DestroyImmediate(objs[i]);
			}
		}
	}

	static GameObject loadResource(int tribe, int gender, int part, int index)
	{
		try
		{
			GameObject obj;

			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				obj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);
			}
			else
			{
				string Filename = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", tribe, gender, part, index);
				obj = Instantiate(Resources.Load<GameObject>(Filename));
			}

			if (null != obj)
			{
				// The spot the title camera shows, where the character select screen puts its model.
				obj.transform.localPosition = new Vector3(-9.91f, 14.8f, 270.3f);
				obj.transform.localRotation = Quaternion.identity;
				return obj;
			}
		}
		catch (System.Exception)
		{
		}

		return null;
	}

	/// <summary>
	/// Adds the idle clip A_002 under the name "2" to each part and plays it.
	/// </summary>
	static void loadCharAnim(GameObject[] objs, int tribe, int gender)
	{
		int animIndex = 2;

		for (int i = 0; i < objs.Length; i++)
		{
			if (null == objs[i])
			{
				continue;
			}

			try
			{
				AnimationClip clip;
				if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
				{
					clip = Instantiate(AssetLoad.CharacterAnimationLoad(tribe, gender, animIndex)) as AnimationClip;
				}
				else
				{
					clip = Resources.Load(string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/MOTION/A_{2:D3}", tribe, gender, animIndex)) as AnimationClip;
				}
				objs[i].GetComponent<Animation>().AddClip(clip, animIndex.ToString());
				objs[i].GetComponent<Animation>().Play(animIndex.ToString());
			}
			catch (System.Exception)
			{
			}
		}
	}
}
