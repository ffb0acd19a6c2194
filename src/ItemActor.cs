/*
 * Holds one dropped item in the world. Initialize empties the slot. Set fills it with indices, a
 * unique number and item data, spawns the matching drop model as a child and plays a sound chosen
 * by item type. R_G_ACTION_INFO_OK replaces the item's action info and may clear its owner. Off
 * destroys the model and marks the slot unused. Set and action updates both end in PLAY_MOTION,
 * which creates an effect only when the item is within 30 units of the first entry in
 * InGameManager.Instance.Players. Initialize must run before Set, because Set copies into the
 * ItemInfo that Initialize creates.
 */
using System;
using UnityEngine;
public class ItemActor : MonoBehaviour
{
	/// <summary>
	/// True from Set until Off.
	/// </summary>
	public bool mValidState;
	/// <summary>
	/// -1 in these three indices marks an unassigned slot.
	/// </summary>
	public int ClientIndex;
	public int ObjectIndex;
	public int UniqueNumber;
	public G_OBJECT_FOR_ITEM ItemInfo;
	
	/// <summary>
	/// The spawned model, parented under this transform; Off destroys it.
	/// </summary>
	private GameObject mObject;
	
	public bool Initialize()
	{
		mValidState = false;
		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
		// A fresh G_OBJECT_FOR_ITEM is created here so that Set and R_G_ACTION_INFO_OK can Assign
		// into it.
		ItemInfo = new G_OBJECT_FOR_ITEM ();
		ItemInfo.Initialize ();
		mObject = null;
		//
		return true;
	}
	
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
	{
		mValidState = true;
		ClientIndex = tClientIndex;
		ObjectIndex = tObjectIndex;
		UniqueNumber = tUniqueNumber;
		// Assign copies into the existing ItemInfo, which must already be non-null.
		ItemInfo.Assign (tG_OBJECT_FOR_ITEM);
		//
		try
		{
#region ANDDROID 유니티 에셋번들(Old)
			// The model and sound are chosen by the item's type from the data table. Every branch
			// loads the same name either from an asset bundle through AssetLoad.CreateDropItem or
			// from Resources under "13_ITEM/". Type 6 and any value not listed fall to default,
			// which gives D-Box with sound 214. Any exception while loading is caught and ignored,
			// and PLAY_MOTION still runs afterwards.
			switch(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(ItemInfo.mITEM_FACTOR.mIndex))
			{
				case 1:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						// The coin model follows stack size. mDuplication 499 gives "500-Coin",
						// 1200 gives "2500-Coin", and 2500 or more gives "2600-Coin".
						if(ItemInfo.mITEM_FACTOR.mDuplication < 500)
						{
							mObject = AssetLoad.CreateDropItem("500-Coin");
						}
						else if(ItemInfo.mITEM_FACTOR.mDuplication < 2500)
						{
							mObject = AssetLoad.CreateDropItem("2500-Coin");
						}
						else
						{
							mObject = AssetLoad.CreateDropItem("2600-Coin");
						}
					}
					else
					{
						if(ItemInfo.mITEM_FACTOR.mDuplication < 500)
						{
							// If Resources.Load finds nothing, Instantiate receives null and
							// throws. The catch absorbs this, and mObject keeps its previous
							// value.
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/500-Coin")) as GameObject;
						}
						else if(ItemInfo.mITEM_FACTOR.mDuplication < 2500)
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/2500-Coin")) as GameObject;	
						}
						else
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/2600-Coin")) as GameObject;	
						}
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(4);
					break;
				case 2:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-potion");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-potion")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(6);
					break;
				case 3:
					// Type 3 branches on the exact item index. 1017, 1018, 1092 and 1093 all use
					// the D-potion model; 1017 and 1092 play sound 96, while 1018 and 1093 play
					// 97. Other type-3 items get D-Box with sound 214, the same as default.
					if( ItemInfo.mITEM_FACTOR.mIndex == 1019 ) // 작송편 
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-Jusek");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Jusek")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(92);
					}
					else if( ItemInfo.mITEM_FACTOR.mIndex == 1021 ) // 목민증 
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-MukMok");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-MukMok")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(93);
					}
					else if( ItemInfo.mITEM_FACTOR.mIndex == 1017 ) // 무라제5호 
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-potion");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-potion")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(96);
					}
					else if( ItemInfo.mITEM_FACTOR.mIndex == 1018 ) // 속사제
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-potion");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-potion")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(97);
					}
					else if( ItemInfo.mITEM_FACTOR.mIndex == 1092 ) // 무라제5호 발사대 
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-potion");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-potion")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(96);
					}
					else if( ItemInfo.mITEM_FACTOR.mIndex == 1093 ) // 빠른 속사제 발사대 
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-potion");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-potion")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(97);
					}
					else
					{
						if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
						{
							mObject = AssetLoad.CreateDropItem("D-Box");
						} 
						else 
						{
							mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Box")) as GameObject;
						}
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(214);
					}
					break;
				case 4:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Box2");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Box2")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(14);
					break;
				case 5:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Book");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Book")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(14);
					break;
				// This type spawns its model but plays no sound.
				case 7:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Neck");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Neck")) as GameObject;
					}
					break;
				case 8:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Mang");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Mang")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(14);
					break;

				case 9:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-top");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-top")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(11);
					break;

				case 10:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Hand");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Hand")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(15);
					break;

				case 11:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Ring");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Ring")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(214);
					break;

				case 12:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Sho");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Sho")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(214);
					break;

				case 13:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Gum");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Gum")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(16);
					break;

				case 14:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Do");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Do")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(17);
					break;

				case 15:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Tuok");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Tuok")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(18);
					break;

				case 16:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Teado");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Teado")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(19);
					break;

				case 17:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Twin");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Twin")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(20);
					break;

				case 18:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Bifa");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Bifa")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(21);
					break;

				case 19:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Backdo");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Backdo")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(22);
					break;

				case 20:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Jangchang");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Jangchang")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(23);
					break;

				case 21:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Kum");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Kum")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(24);
					break;

				default:
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) 
					{
						mObject = AssetLoad.CreateDropItem("D-Box");
					} 
					else 
					{
						mObject = UnityEngine.Object.Instantiate(Resources.Load("13_ITEM/D-Box")) as GameObject;
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(214);
					break;
			}
			// Only a loaded model is renamed "OBJECT" and attached with zero local offset and
			// rotation, so it moves with this actor.
			if(mObject != null)
			{
				mObject.name = "OBJECT";
				mObject.transform.parent = transform;
				mObject.transform.localPosition = Vector3.zero;
				mObject.transform.localRotation = Quaternion.identity;			
			}
#endregion
		}
		catch(Exception)
		{
			
		}
		//
		PLAY_MOTION ();
	}
	
	/// <summary>
	/// Off clears the indices and destroys the model but leaves ItemInfo in place; the next Set
	/// overwrites it.
	/// </summary>
	public void Off()
	{
		mValidState = false;
		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
		if(mObject != null)
		{
			GameObject.Destroy(mObject);
			mObject = null;
		}
	}
	
	public void R_G_ACTION_INFO_OK (G_ACTION_INFO tG_ACTION_INFO)
	{
		ItemInfo.mG_ACTION_INFO.Assign (tG_ACTION_INFO);
		// When the incoming action index is 3, the owner type is reset to 0 and the owner name is
		// emptied before the effect check.
		if(ItemInfo.mG_ACTION_INFO.mIndex == 3)
		{
			ItemInfo.mOwnerType = (sbyte)0;
			ItemInfo.mOwnerName = string.Empty;
		}
		//
		PLAY_MOTION ();
	}
	
	public void Logic(float tTime)
	{
		switch(ItemInfo.mG_ACTION_INFO.mIndex)
		{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
		}
	}
	
	public Vector3 GetCoord1()
	{
		// mCoord_1 must hold at least three values, read as x, y and z.
		return new Vector3 (ItemInfo.mG_ACTION_INFO.mCoord_1[0], ItemInfo.mG_ACTION_INFO.mCoord_1[1], ItemInfo.mG_ACTION_INFO.mCoord_1[2]);
	}
	
	private void PLAY_MOTION()
	{
		// Distance from this item's action coordinate to the coordinate of Players[0]. For
		// example, an item at (0,0,0) and a player at (20,0,25) are about 32 apart, so no effect
		// is created. At (18,0,24) they are exactly 30 apart, which is also skipped because the
		// test is strict.
		float tD1 = Vector3.Distance (GetCoord1(), InGameManager.Instance.Players [0].GetCoord1 ());
		if(tD1 < 30.0f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(4, 0, ClientIndex, 4, ObjectIndex, UniqueNumber, ItemInfo.mG_ACTION_INFO);
		}
	}
	
	public float GetObjectRadius()
	{
		// A fixed radius, whatever the item type.
		return 0.25f;
	}
}
