/*
 * Maps numeric game identifiers to asset-bundle and asset names, then loads the assets through one
 * shared lookup. The lookup first checks bundles already held in S01_GLOBAL_OBJECT arrays, then
 * downloads a missing bundle into an empty slot, and finally falls back to Resources. Each *Load
 * method only formats names and calls LoadAsset. The Create* methods, other than the UI and
 * animation ones, call their *Load partner, rebind every material to a shader found by name, and
 * return an instantiated clone. LoadAsset routes on the bundle name's first letter, and all Find
 * methods share one static StringBuilder for the download URL.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Holds no bundle state of its own: every loaded bundle is stored in S01_GLOBAL_OBJECT, so bundles
/// persist across calls, and nothing here unloads them.
/// </summary>
public static class AssetLoad
{
	//Zone Load
	public static GameObject ZoneLoad(int ZoneIndex)
	{
		// D3 pads to at least three digits, so ZoneLoad(7) gives "z007", which is used as both the
		// bundle and the asset name; the leading z sends LoadAsset to FindZoneBundle.
		string strResName = string.Format("z{0:D3}", ZoneIndex);
		return LoadAsset<GameObject>(strResName, strResName);
	}

	public static GameObject CreateZoneLoad(int ZoneIndex)
	{
		GameObject objRes = ZoneLoad(ZoneIndex);
		if(null == objRes)
		{
			return null;
		}

		// Includes the root's own Renderer; children on inactive objects are skipped because
		// includeInactive defaults to false.
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				// sharedMaterials are the asset's own materials, not per-instance copies, so the
				// changes below alter the loaded asset and every object already using those
				// materials.
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						// Empty material slots are null and are skipped, leaving their
						// strShaderNames entry null.
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							// Looks the shader up by its name among the shaders available in the
							// running player and assigns that one in place of the reference stored
							// with the bundle; Shader.Find yields null when no shader has that
							// name.
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		// Instantiate runs after the rebinding so the clone shares the rebound materials; the
		// caller owns the clone, while the source asset stays with its bundle.
		return GameObject.Instantiate(objRes);
	}

	//Character Model Load
	public static GameObject CharacterSkinLoad(int Tribe, int Gender, int Part, int Data)
	{
		// Tribe 1, Gender 0, Part 2, Data 15 gives bundle "c_001_000_skin" and asset
		// "C_001_000_002_015.prefab"; the leading c sends LoadAsset to FindBundle.
		string strBundleName = string.Format("c_{0:D3}_{1:D3}_skin", Tribe, Gender);
		string strResName = string.Format("C_{0:D3}_{1:D3}_{2:D3}_{3:D3}.prefab", Tribe, Gender, Part, Data);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}

	public static GameObject CreateCharacterSkinLoad(int Tribe, int Gender, int Part, int Data)
	{
		// Same null check, shader rebinding and cloning as CreateZoneLoad, applied to the
		// character skin prefab.
		GameObject objRes = CharacterSkinLoad(Tribe, Gender, Part, Data);
		if(null == objRes)
		{
			return null;
		}

		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Monster Model Load
	public static GameObject MonsterSkinLoad(int Data)
	{
		// Data 12 gives bundle "m012" and asset "M_012_000_OBJECT.prefab"; the m prefix routes the
		// lookup to FindMonsterBundle.
		string strBundleName = string.Format("m{0:D3}", Data);
		string strResName = string.Format("M_{0:D3}_000_OBJECT.prefab", Data);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}

	public static GameObject CreateMonsterSkinLoad(int Data)
	{
		// Same flow as CreateZoneLoad for the monster prefab.
		GameObject objRes = MonsterSkinLoad(Data);
		if(null == objRes)
		{
			return null;
		}

		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//NPC Model Load
	public static GameObject NPCSkinLoad(int Data)
	{
		// Data 5 gives bundle "n005" and asset "N_005_000_OBJECT.prefab", which are resolved
		// through FindNPCBundle.
		string strBundleName = string.Format("n{0:D3}", Data);
		string strResName = string.Format("N_{0:D3}_000_OBJECT.prefab", Data);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}

	public static GameObject CreateNPCSkinLoad(int Data)
	{
		// Same flow as CreateZoneLoad for the NPC prefab.
		GameObject objRes = NPCSkinLoad(Data);
		if(null == objRes)
		{
			return null;
		}

		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Pet Model Load
	public static GameObject PetSkinLoad(int PetType, int Data)
	{
		string strResName = string.Format("P_{0:D3}_G_{1:D3}.prefab", PetType, Data);
		// Every pet shares the single bundle "spiritualbeing"; PetType 1 with Data 3 selects
		// "P_001_G_003.prefab".
		return LoadAsset<GameObject>("spiritualbeing", strResName);
	}

	public static GameObject CreatePetSkinLoad(int PetType, int Data)
	{
		// Same flow as CreateZoneLoad for the pet prefab.
		GameObject objRes = PetSkinLoad(PetType, Data);
		if(null == objRes)
		{
			return null;
		}

		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Character Effect Load
	public static GameObject CharacterEffectLoad(int Tribe, int Gender, int Data)
	{
		// Effects sit in a bundle per tribe and gender, and the asset name holds only the effect
		// number, so Data 40 selects "040.prefab".
		string strBundleName = string.Format("c_{0:D3}_{1:D3}_effect", Tribe, Gender);
		string strResName = string.Format("{0:D3}.prefab", Data);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}

	public static GameObject CreateCharacterEffectLoad(int Tribe, int Gender, int Data)
	{
		// Same flow as CreateZoneLoad for the character effect.
		GameObject objRes = CharacterEffectLoad(Tribe, Gender, Data);
		if(null == objRes)
		{
			return null;
		}
		
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Monster Effect Load
	public static GameObject MonsterEffectLoad(int Data,int EffectIndex)
	{
		string strBundleName = string.Format("m{0:D3}", Data);
		// Data 12 with EffectIndex 3 gives "M_012_003_fx.prefab" inside bundle "m012".
		string strResName = string.Format("M_{0:D3}_{1:D3}_fx.prefab", Data,EffectIndex);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}
	
	public static GameObject CreateMonsterEffectLoad(int Data,int EffectIndex)
	{
		// Same flow as CreateZoneLoad for the monster effect.
		GameObject objRes = MonsterEffectLoad(Data,EffectIndex);
		if(null == objRes)
		{
			return null;
		}
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}
	//Monster Bullet Create
	public static GameObject MonsterBulletEffectLoad(int Data,int EffectIndex)
	{
		string strBundleName = string.Format("m{0:D3}", Data);
		// The _01 suffix, and _02 in MonsterBulletDamageEffectLoad, distinguish these assets from
		// the plain _fx asset of MonsterEffectLoad within the same "m" bundle.
		string strResName = string.Format("M_{0:D3}_{1:D3}_01_fx.prefab", Data,EffectIndex);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}
	
	public static GameObject CreateMonsterBulletEffectLoad(int Data,int EffectIndex)
	{
		// Same flow as CreateZoneLoad for the bullet effect.
		GameObject objRes = MonsterBulletEffectLoad(Data,EffectIndex);
		if(null == objRes)
		{
			return null;
		}
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Monster Bullet Broken FX Create
	public static GameObject MonsterBulletDamageEffectLoad(int Data,int EffectIndex)
	{
		string strBundleName = string.Format("m{0:D3}", Data);
		// Data 12 with EffectIndex 3 gives "M_012_003_02_fx.prefab".
		string strResName = string.Format("M_{0:D3}_{1:D3}_02_fx.prefab", Data,EffectIndex);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}
	
	public static GameObject CreateMonsterBulletDamageEffectLoad(int Data,int EffectIndex)
	{
		// Same flow as CreateZoneLoad for the damage effect.
		GameObject objRes = MonsterBulletDamageEffectLoad(Data,EffectIndex);
		if(null == objRes)
		{
			return null;
		}
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//NPC Effect Load
	public static GameObject NPCEffectLoad(int Data,int EffectIndex)
	{
		string strBundleName = string.Format("n{0:D3}", Data);
		// Follows the same N_ pattern as NPC sounds but with .prefab, so Data 5 with EffectIndex 2
		// gives "N_005_002.prefab".
		string strResName = string.Format("N_{0:D3}_{1:D3}.prefab", Data,EffectIndex);
		return LoadAsset<GameObject>(strBundleName, strResName);
	}
	
	public static GameObject CreateNPCEffectLoad(int Data,int EffectIndex)
	{
		// Same flow as CreateZoneLoad for the NPC effect.
		GameObject objRes = NPCEffectLoad(Data,EffectIndex);
		if(null == objRes)
		{
			return null;
		}
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//Character Animation Load
	public static AnimationClip CharacterAnimationLoad(int Tribe, int Gender, int Data)
	{
		// Character motions share a bundle per tribe and gender, and the clip name holds only the
		// motion number, for example "A_010.anim".
		string strBundleName = string.Format("c_{0:D3}_{1:D3}_motion", Tribe, Gender);
		string strResName = string.Format("A_{0:D3}.anim", Data);
		
		return LoadAsset<AnimationClip>(strBundleName, strResName);
	}

	//Monster Animation Load
	public static AnimationClip MonsterAnimationLoad(int Data, int MotionIndex)
	{
		string strBundleName = string.Format("m{0:D3}", Data);
		// Monster clips sit in the same "m" bundle as the monster's model, effects and sounds, and
		// the clip name depends only on MotionIndex.
		string strResName = string.Format("A_{0:D3}.anim", MotionIndex);
		return LoadAsset<AnimationClip>(strBundleName, strResName);
	}

	//NPC Animtion Load
	public static AnimationClip NPCAnimationLoad(int Data, int MotionIndex)
	{
		string strBundleName = string.Format("n{0:D3}", Data);
		string strResName = string.Format("A_{0:D3}.anim", MotionIndex);
		return LoadAsset<AnimationClip>(strBundleName, strResName);
	}
	
	public static AnimationClip CreateNPCAnimationLoad(int Data, int MotionIndex)
	{
		AnimationClip aniRes = NPCAnimationLoad(Data, MotionIndex);
		if(null == aniRes)
		{
			return null;
		}
		// Returns a copy so the caller can change or Destroy it without touching the clip held by
		// the bundle; the caller owns the copy.
		return AnimationClip.Instantiate(aniRes) as AnimationClip;		
	}

	//Character Sound Load
	public static AudioClip CharacterSoundLoad(int Tribe, int Gender, int Data)
	{
		string strBundleName = string.Format("c_{0:D3}_{1:D3}_sound", Tribe, Gender);
		// Tribe 2, Gender 1, Data 7 gives "C_002_001_007.ogg" in bundle "c_002_001_sound".
		string strResName = string.Format("C_{0:D3}_{1:D3}_{2:D3}.ogg", Tribe, Gender, Data);
		return LoadAsset<AudioClip>(strBundleName, strResName);
	}

	//Monster Sound Load
	public static AudioClip MonsterSoundLoad(int MonsterIndex, int Data)
	{
		string strBundleName = string.Format("m{0:D3}", MonsterIndex);
		// Monster sounds reuse the monster's own bundle, so when that bundle isn't held yet,
		// loading one sound downloads the whole "m" bundle.
		string strResName = string.Format("M_{0:D3}_{1:D3}.ogg", MonsterIndex, Data);
		return LoadAsset<AudioClip>(strBundleName, strResName);
	}
	
	//NPC Sound Load
	public static AudioClip NPCSoundLoad(int NpcIndex, int Data = 2)
	{
		string strBundleName = string.Format("n{0:D3}", NpcIndex);
		// With Data left at its default of 2, NpcIndex 5 requests "N_005_002.ogg".
		string strResName = string.Format("N_{0:D3}_{1:D3}.ogg", NpcIndex, Data);
		return LoadAsset<AudioClip>(strBundleName, strResName);
	}
		
	//Common Sound Load
	public static AudioClip CommonSoundLoad(int Data)
	{
		// Builds the same request as ExtraSound: Data 9 gives "E_009.ogg" in "extrasound".
		string strResName = string.Format("E_{0:D3}.ogg", Data);
		return LoadAsset<AudioClip>("extrasound", strResName);
	}

	//BGM Sound Load
	public static AudioClip BGMSoundLoad(int Data)
	{
		// Data 3 gives "Z_003.ogg" in bundle "bgm", which starts with b and so goes through
		// FindBundle.
		string strResName = string.Format("Z_{0:D3}.ogg", Data);
		return LoadAsset<AudioClip>("bgm", strResName);
	}

	//Hit Sound Load
	public static AudioClip HitSoundLoad(int Tribe, int Gender, int Weapon, int HitSoundIndex)
	{
		// Takes a four-part key, so arguments 1, 0, 2, 5 give "H_001_000_002_005.ogg".
		string strResName = string.Format("H_{0:D3}_{1:D3}_{2:D3}_{3:D3}.ogg", Tribe, Gender, Weapon, HitSoundIndex);
		return LoadAsset<AudioClip>("hitsound", strResName);
	}

	//COMMON_EFFECT
	public static GameObject CommonEffectLoad(string Name)
	{
		// D3 has no effect on a string argument, so Name is inserted unchanged and "spark" becomes
		// "spark.prefab".
		string strResName = string.Format("{0:D3}.prefab", Name);
		return LoadAsset<GameObject>("common_effect", strResName);
	}

	public static GameObject CreateCommonEffect(string Name)
	{
		// Same flow as CreateZoneLoad for a common effect.
		GameObject objRes = CommonEffectLoad(Name);
		if(null == objRes)
		{
			return null;
		}
		
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//CSVLoad
	public static TextAsset CSVLoad(string Name)
	{
		// Name "item" gives "item.CSV"; the returned TextAsset exposes the file contents through
		// its text or bytes.
		string strResName = string.Format("{0}.CSV", Name);
		return LoadAsset<TextAsset>("data_csv", strResName);
	}

	//DropItemLoad
	public static GameObject DropItemPrefabLoad(string Name)
	{
		// As in CommonEffectLoad, D3 is ignored for a string, so only ".prefab" is appended.
		string strResName = string.Format("{0:D3}.prefab", Name);
		return LoadAsset<GameObject>("dropitems", strResName);
	}

	public static GameObject CreateDropItem(string Name)
	{
		GameObject objRes = DropItemPrefabLoad(Name);
		if(null == objRes)
		{
			return null;
		}
		
		Renderer[] renders = objRes.GetComponentsInChildren<Renderer>();
		if(0 < renders.Length)
		{
			foreach(Renderer m in renders)
			{
				Material[] mats = m.sharedMaterials;
				if(0 < mats.Length)
				{
					string[] strShaderNames = new string[mats.Length];
					for(int i = 0; i < mats.Length; ++i)
					{
						if(null != mats[i])
						{
							strShaderNames[i] = mats[i].shader.name;
							mats[i].shader = Shader.Find(strShaderNames[i]);
						}
					}
				}
			}
		}
		return GameObject.Instantiate(objRes);
	}

	//UIPrefab Load
	public static GameObject UIPrefabLoad(string Name)
	{
		string strResName = string.Format("{0}.prefab", Name);
		return LoadAsset<GameObject>("uiprefab", strResName);
	}

	public static GameObject CreateUIPrefabLoad(string Name)
	{
		GameObject objRes = UIPrefabLoad(Name);
		if(null == objRes)
		{
			return null;
		}
		// Unlike the model loaders, this method clones without any shader rebinding.
		return GameObject.Instantiate(objRes);
	}

	//Extra Sound Load
	public static AudioClip ExtraSound(int Data)
	{
		string strResName = string.Format("E_{0:D3}.ogg", Data);
		return LoadAsset<AudioClip>("extrasound", strResName);
	}

	//UIAtlas Load
	public static UIAtlas UIAtlasLoad(string Name)
	{
		// Name is used as the asset name with no extension added, and it is looked up in the same
		// "uiprefab" bundle as the UI prefabs.
		return LoadAsset<UIAtlas>("uiprefab", Name);
	}

	public static GameObject CreateUIAtlasLoad(string Name)
	{
		UIAtlas atlasRes = UIAtlasLoad(Name);
		if(null == atlasRes)
		{
			return null;
		}
		// Clones the GameObject that carries the atlas component, not the component alone.
		return GameObject.Instantiate(atlasRes.gameObject);
	}

	public static Material ZoneSkyMatLoad(int ZoneNumber)
	{
		// Zone 4 gives material "Z004-Sky.mat" in bundle "z004"; because FindZoneBundle returns
		// whichever zone bundle is held, the material comes from that bundle.
		string strResName = string.Format("Z{0:D3}-Sky.mat", ZoneNumber);
		string strZoneName = string.Format("z{0:D3}",ZoneNumber);
		return LoadAsset<Material>(strZoneName, strResName);
	}

	public static Texture MiniMapLoad(int Data)
	{
	    string strResName = string.Format("Z{0:D3}.png", Data);
	    // "minimap" starts with m, so LoadAsset searches the monster array for it and, if it is
	    // absent, downloads it into a monster slot.
	    return LoadAsset<Texture>("minimap",strResName);
	}
	
	public static T LoadResource<T>(string resPath)where T : UnityEngine.Object
	{
		// Skips bundles entirely; resPath is a path under a Resources folder.
		return Resources.Load<T>(resPath);	
	}

	public static T LoadBundleAsset<T>(string bundleName, string assetName, string ext)where T : UnityEngine.Object
	{
	
		// Always uses the general bundle array, even for names starting with m, n or z, which
		// LoadAsset would route elsewhere.
		AssetBundle bundle = FindBundle(bundleName);
		if(bundle != null)
		{
			return bundle.LoadAsset<T>(assetName);
		}
		return null;
	}
	
	public static T LoadAsset<T>(string bundleName, string assetName)where T : UnityEngine.Object
	{
		// Every loader in this class calls this two-argument form.
		return LoadAsset<T> (bundleName, assetName, "prefab");
	}

	public static T LoadAsset<T>(string bundleName, string assetName, string ext)where T : UnityEngine.Object
	{
		T asset = null;
	
		AssetBundle bundle;
		// Routing uses only the first character and is case-sensitive: "m012" and "minimap" go to
		// the monster array, "n005" to the NPC array, "z007" to the zone field, and anything else
		// to the general array. bundleName must not be empty, or Substring throws.
		if(bundleName.Substring(0,1).Contains("m"))
		{
			bundle = FindMonsterBundle(bundleName);
		}
		else if(bundleName.Substring(0,1).Contains("n"))
		{
			bundle = FindNPCBundle(bundleName);
		}
		else if(bundleName.Substring(0,1).Contains("z"))
		{
			bundle = FindZoneBundle(bundleName);
		}
		else
		{
			bundle = FindBundle(bundleName);
		}
		if(bundle != null)
		{
			// bundle.LoadAsset gives null when the bundle holds no asset of that name and type.
			asset = bundle.LoadAsset<T>(assetName);
		}
		if (asset == null)
		{
			// Also reached when no bundle could be found or downloaded; the path joins both names,
			// for example "m012/M_012_000_OBJECT.prefab".
			asset = Resources.Load<T>(bundleName+"/"+assetName);
		}
		
		// Null when neither the bundle nor Resources has the asset; every Create method checks for
		// this.
		return asset;
	}
	
	public static AssetBundle FindMonsterBundle(string bundleName)
	{
		int i = 0;
		// First pass returns a held bundle whose name contains bundleName. This is a substring
		// test, so a request for "m100" would also match a bundle named "m1000".
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; ++i)
		{
			if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i])
			{
				if(S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i].name.Contains(bundleName))
				{
					return S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i];
				}
			}
		}
		
		sb.Remove(0, sb.Length);
		// The URL is the base address setting followed by the bundle name.
		sb.Append(mURL_02).Append(bundleName);
		
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; ++i)
		{
			// Second pass tries each empty slot in order. If a download yields no bundle, the slot
			// stays null and the next empty slot repeats the same request; when no slot is empty,
			// nothing is downloaded and the method returns null.
			if(null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i])
			{
				// The version comes from PlayerPrefs under the bundle name (default 0), so Unity's
				// cache can serve a stored copy of that version; a CRC of 0 skips the checksum
				// check.
				using(UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
				{
					www.SendWebRequest();
					// Spins until the request finishes, so the calling thread waits for the whole
					// download.
					while(!www.isDone) {}
					
					S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i] = DownloadHandlerAssetBundle.GetContent(www);
					
					if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i])
					{
						return S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i];
					}
				}
			}
		}
		
		return null;
	}
	
	public static AssetBundle FindNPCBundle(string bundleName)
	{
		int i = 0;
		// Same two-pass lookup and download as FindMonsterBundle, run over the NPC array.
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; ++i)
		{
			if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
			{
				if(S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i].name.Contains(bundleName))
				{
					return S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i];
				}
			}
		}
		
		sb.Remove(0, sb.Length);
		sb.Append(mURL_02).Append(bundleName);
		
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; ++i)
		{
			if(null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
			{
				using(UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
				{
					www.SendWebRequest();
					while(!www.isDone) {}
					
					S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i] = DownloadHandlerAssetBundle.GetContent(www);
					
					if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
					{
						return S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i];
					}
				}
			}
		}
		
		return null;
	}
	
	public static AssetBundle FindBundle(string bundleName)
	{
		int i = 0;
		// The general array serves names starting with anything but m, n or z, and LoadBundleAsset
		// always uses it.
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundles.Length; ++i)
		{
			if(null != S01_GLOBAL_OBJECT.Instance.AssetBundles[i])
			{
				if(S01_GLOBAL_OBJECT.Instance.AssetBundles[i].name.Contains(bundleName))
				{
					return S01_GLOBAL_OBJECT.Instance.AssetBundles[i];
				}
			}
		}
		
		sb.Remove(0, sb.Length);
		sb.Append(mURL_02).Append(bundleName);
		
		for(i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundles.Length; ++i)
		{
			if(null == S01_GLOBAL_OBJECT.Instance.AssetBundles[i])
			{
				using(UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
				{
					www.SendWebRequest();
					while(!www.isDone) {}
					
					S01_GLOBAL_OBJECT.Instance.AssetBundles[i] = DownloadHandlerAssetBundle.GetContent(www);
					
					if(null != S01_GLOBAL_OBJECT.Instance.AssetBundles[i])
					{
						return S01_GLOBAL_OBJECT.Instance.AssetBundles[i];
					}
				}
			}
		}
		
		return null;
	}
	public static AssetBundle FindZoneBundle(string bundleName)
	{
		// Only one zone bundle is held: once set, it is returned for any bundleName, so a later
		// request for "z002" gets the bundle stored for an earlier zone.
		if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
		{
			return S01_GLOBAL_OBJECT.Instance.AssetBundleZone;
		}
		else
		{
			sb.Remove(0, sb.Length);
			sb.Append(mURL_02).Append(bundleName);
			
			// Same versioned, blocking download as the other Find methods, stored into the single
			// zone field.
			using(UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
			{
				www.SendWebRequest();
				while(!www.isDone) {}
				
				S01_GLOBAL_OBJECT.Instance.AssetBundleZone = DownloadHandlerAssetBundle.GetContent(www);
				
				if(null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
				{
					return S01_GLOBAL_OBJECT.Instance.AssetBundleZone;
				}
			}
		}
		return null;
	}
	
	// The content server's address is a setting, read at each use; the literal is its default.
	private static string mURL_02 { get { return PlayerPrefs.GetString("BUNDLE_URL", "https://cdn.game-assets.example/AssetBundle/AssetBundles/"); } }
	/// <summary>
	/// Shared by all four Find methods; each clears it before building a URL, so it holds only the
	/// most recent request.
	/// </summary>
	private static StringBuilder sb = new StringBuilder();
}

public class TestBundleLoad : MonoBehaviour
{
	public GameObject Parent;
	public AnimationClip ani;
	public AnimationClip aniis;
	private int Tribe = 0;
	private int Gender = 0;
	
	void Start()
	{
		// ani must be assigned, or Instantiate throws; the clone is kept in aniis so AniDestroy
		// can free it.
		aniis = AnimationClip.Instantiate(ani) as AnimationClip;
		// Invoke finds the method by its name string, so renaming AniDestroy stops the call
		// without a compile error.
		Invoke("AniDestroy",2f);
	}
	void AniDestroy()
	{
		UnityEngine.Object.Destroy(aniis);
	}
	
	void DestroyAni()
	{
		// Destroys Parent and all its children at the end of the current frame.
		UnityEngine.Object.Destroy(Parent);
	}
	
	public void CameraUp()
	{
		// Moves the camera 2 units along world Z; Camera.main is looked up on each access and is
		// null when no camera is tagged MainCamera.
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z+2);
	}
	
	public void CameraDown()
	{
		// Mirrors CameraUp, moving 2 units back along Z.
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z-2);
	}
	
	public void CameraRotateRight()
	{
		// Turns the camera 2 degrees about the Y axis; values read back from eulerAngles may come
		// out normalized to the 0 to 360 range.
		Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x,Camera.main.transform.eulerAngles.y+2,Camera.main.transform.eulerAngles.z);
	}
	
	public void CameraRotateLeft()
	{
		// Mirrors CameraRotateRight, turning 2 degrees the other way.
		Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x,Camera.main.transform.eulerAngles.y-2,Camera.main.transform.eulerAngles.z);
	}
	
	public void LoadMap()
	{

	}
	
	public void LoadCharacterModel()
	{
	}
	
	public void LoadCharacterMotion()
	{
		
	}
	
	public void LoadCharacterEffect()
	{
		
	}
	
	public void LoadPet()
	{
		
	}
	
	public void LoadNPC()
	{
		
	}
	
	public void LoadMonster()
	{
		
	}
	
	public void LoadMonsterEffect()
	{
		
	}
}
