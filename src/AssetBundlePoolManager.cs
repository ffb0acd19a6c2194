/*
 * Loads character, monster and NPC assets on demand through AssetLoad and caches each one so that
 * later requests skip the loader. Cached assets live in fixed-size multi-dimensional arrays
 * indexed by tribe, gender, part, data or motion numbers, and character sounds live in a
 * dictionary keyed by a formatted name. One instance is created on first access to Instance and
 * kept across scene loads. Awake allocates the arrays, and the getters depend on it having run.
 * Skin getters rebind every material's shader by name on first load, then return a fresh clone of
 * the cached asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetBundlePoolManager : MonoBehaviour {

	private static AssetBundlePoolManager mInstance = null;
	/// <summary>
	/// Zero-based indices from the most recent GetCharacterSkin call, kept as instance state rather
	/// than locals.
	/// </summary>
	private int mTribe, mGender, mData, mParts;
	public const int TRIBE = 3;
	public const int GENDER = 2;


	// 캐릭터.
	public const int CHARACTERS_SKIN_LENGTH = 50;
	public const int CHARACTERS_ANI_LENGTH = 110;
	public const int CHARACTERS_EQUIP_TYPE = 12; // 11 헬름 추가 됐습니다. 1012, 2012, 3012
	public UnityEngine.Object[,,,] CharacterSkin;
	public UnityEngine.Object[,,] CharacterAni;
	public UnityEngine.Object[,,] CharacterEffect;
	public Dictionary<string, AudioClip> DicCharacterAudio = new Dictionary<string, AudioClip>();

	// 몬스터.
	public const int MONSTERS_SKIN_LENGTH = 250;
	public const int MONSTERS_ANI_LENGTH = 10;	
	public const int MONSTERS_EFFECT_LENGTH = 2;
	public UnityEngine.Object[] MonsterSkin;
	public UnityEngine.Object[,] MonsterAni;
	public UnityEngine.Object[,] MonsterEffect;	
	public Dictionary<string, AudioClip> DicMonsterAudio = new Dictionary<string, AudioClip>();

	// NPC.
	public const int NPC_SKIN_LENGTH = 66;
	public const int NPC_ANI_LENGTH = 2;
	public UnityEngine.Object[] NPCSkin;
	public UnityEngine.Object[,] NPCAni;
	public UnityEngine.Object[,] NPCEffect;	

	



	/// <summary>
	/// Adding the component runs Awake immediately on the new active GameObject, so the arrays
	/// exist before the first getter call.
	/// </summary>
	public static AssetBundlePoolManager Instance
	{
		get
		{			
			if (mInstance == null)
			{
				GameObject go = new GameObject("BundlePoolManager");
				mInstance = go.AddComponent(typeof(AssetBundlePoolManager)) as AssetBundlePoolManager;
				DontDestroyOnLoad(mInstance);
			}
			return mInstance;
		}
	}
	void Awake()
	{
		// CharacterSkin holds 3 × 2 × 12 × 50 = 3600 slots, and each slot stays null until it is
		// first requested.
		CharacterSkin = new UnityEngine.Object[TRIBE, GENDER, CHARACTERS_EQUIP_TYPE, CHARACTERS_SKIN_LENGTH];
		CharacterAni = new UnityEngine.Object[TRIBE, GENDER, CHARACTERS_ANI_LENGTH];
		CharacterEffect = new UnityEngine.Object[TRIBE, GENDER , CHARACTERS_ANI_LENGTH];
		MonsterSkin = new UnityEngine.Object[MONSTERS_SKIN_LENGTH];
		MonsterAni = new UnityEngine.Object[MONSTERS_SKIN_LENGTH, MONSTERS_ANI_LENGTH];
		// The second dimension is the literal 3, so valid effect indices are 0 to 2.
		MonsterEffect = new UnityEngine.Object[MONSTERS_SKIN_LENGTH, 3];
		NPCSkin = new UnityEngine.Object[NPC_SKIN_LENGTH];
		NPCAni = new UnityEngine.Object[NPC_SKIN_LENGTH, NPC_ANI_LENGTH];
	}

	// CharacterSkin //
	public GameObject GetCharacterSkin(int Tribe, int Gender, int part, int Data)
	{	
		// Arguments here are one-based: Tribe 1, Gender 2, part 12, Data 50 maps to slot
		// [0,1,11,49]. AssetLoad still receives the original one-based values, and a zero argument
		// throws IndexOutOfRangeException.
		mTribe = Tribe - 1;
		mGender = Gender - 1;		
		mData = Data - 1;
		mParts = part - 1;

		if (null == CharacterSkin[mTribe, mGender, mParts, mData])
		{
			CharacterSkin[mTribe, mGender, mParts, mData] = AssetLoad.CharacterSkinLoad(Tribe, Gender, part, Data);
			Renderer[] tEquipObj = ((GameObject)CharacterSkin[mTribe, mGender, mParts, mData]).GetComponentsInChildren<Renderer>();
			if (0 < tEquipObj.Length)
			{
				foreach (Renderer tEquipRender in tEquipObj)
				{
					// sharedMaterials edits the cached asset's materials themselves. Shader.Find
					// replaces each shader with the shader of the same name in the running build,
					// and null material entries are skipped.
					Material[] Mats = tEquipRender.sharedMaterials;
					if (0 < Mats.Length)
					{
						string[] ShaderName = new string[Mats.Length];
						for (int i = 0; i < Mats.Length; i++)
						{
							if (Mats[i] != null)
							{
								ShaderName[i] = Mats[i].shader.name;
								Mats[i].shader = Shader.Find(ShaderName[i]);
							}
						}
					}
				}
			}
		}
		// Every call returns a new clone, so callers can modify it without touching the cached
		// original.
		return Instantiate(CharacterSkin[mTribe, mGender, mParts, mData]) as GameObject;
	}

	// CharacterAni //
	public AnimationClip GetCharacterAni(int Tribe, int Gender, int Data)
	{		
		// Unlike GetCharacterSkin, these indices are used directly as zero-based values.
		if (null == CharacterAni[Tribe, Gender, Data])
		{
			CharacterAni[Tribe, Gender, Data] = AssetLoad.CharacterAnimationLoad(Tribe, Gender , Data);
		}
		// Returns the cached clip itself, not a copy, so every caller shares one instance.
		return (AnimationClip)CharacterAni[Tribe, Gender , Data];
	}

	// CharacterEffet //
	public GameObject GetCharacterEffect(int Tribe, int Gender , int Data)
	{				
		if (null == CharacterEffect[Tribe, Gender , Data])
		{
			CharacterEffect[Tribe, Gender , Data] = AssetLoad.CharacterEffectLoad(Tribe, Gender , Data);
		}
		return Instantiate(CharacterEffect[Tribe,Gender,Data]) as GameObject;
	}

	// AudioClip //
	public AudioClip GetAudioClip(int Tribe, int Gender , int Data)
	{
		// For example, Tribe 1, Gender 2, Data 7 gives the key "C_001_002_007".
		string AudioName = string.Format ("C_{0:D3}_{1:D3}_{2:D3}", Tribe, Gender , Data);
		AudioClip Clip = null;
		
		
		if(DicCharacterAudio.TryGetValue (AudioName, out Clip))
		{
			return Clip;
		}
		
		Clip = AssetLoad.CharacterSoundLoad (Tribe, Gender, Data);
		
		// A null load result is stored too, and TryGetValue then returns that null on later calls
		// without reloading.
		DicCharacterAudio.Add (AudioName, Clip);
		
		return Clip;
		
	}

	// MonsterSkin //
	public GameObject GetMonsterSkin(int Data)
	{
		if (null == MonsterSkin[Data])
		{
			MonsterSkin[Data] = AssetLoad.MonsterSkinLoad(Data);

			string ObjName = string.Format("m{0:D3}",Data);
			
			Renderer[] objs = ((GameObject)MonsterSkin[Data]).GetComponentsInChildren<Renderer>();
			
			if (0 < objs.Length)
			{
				foreach (Renderer objrender in objs)
				{
					Material[] Mats = objrender.sharedMaterials;
					if (0 < Mats.Length)
					{
						string[] ShaderName = new string[Mats.Length];
						for (int i = 0; i < Mats.Length; i++)
						{
							if (Mats[i] != null)
							{
								ShaderName[i] = Mats[i].shader.name;
								Mats[i].shader = Shader.Find(ShaderName[i]);
							}
						}
					}
				}
			}			
		}
		
		return Instantiate(MonsterSkin[Data]) as GameObject;
	}
	
    // MonsterAni //
	public AnimationClip GetMonsterAni(int Data , int MotionIndex)
	{
		if (null == MonsterAni[Data, MotionIndex])
		{
			MonsterAni[Data, MotionIndex] = AssetLoad.MonsterAnimationLoad(Data,MotionIndex);
		}
		
		// Unlike GetCharacterAni, each call returns a clone of the cached clip.
		return Instantiate(MonsterAni[Data, MotionIndex]) as AnimationClip;
	}

	// MonsterEffet //
	public GameObject GetMonsterEffect(int Monindex , int Data)
	{		
		if (null == MonsterEffect[Monindex, Data])
		{
			// The loader receives (Data, Monindex), the reverse of the array index order
			// [Monindex, Data].
			MonsterEffect[Monindex, Data] = AssetLoad.MonsterEffectLoad(Data,Monindex);
		}
		
		return Instantiate(MonsterEffect[Monindex,Data]) as GameObject;
	}

	// NPCSkin //
	public GameObject GetNPCSkin(int Data)
	{
		if (null == NPCSkin[Data])
		{
			// Performs the same one-time shader rebinding as the character and monster skins
			// before the first clone.
			NPCSkin[Data] = AssetLoad.NPCSkinLoad(Data);

			Renderer[] objs = ((GameObject)NPCSkin[Data]).GetComponentsInChildren<Renderer>();
			
			if (0 < objs.Length)
			{
				foreach (Renderer objrender in objs)
				{
					Material[] Mats = objrender.sharedMaterials;
					if (0 < Mats.Length)
					{
						string[] ShaderName = new string[Mats.Length];
						for (int i = 0; i < Mats.Length; i++)
						{
							if (Mats[i] != null)
							{
								ShaderName[i] = Mats[i].shader.name;
								Mats[i].shader = Shader.Find(ShaderName[i]);
							}
						}
					}
				}
			}			
		}
		
		return Instantiate(NPCSkin[Data]) as GameObject;
	}
}
