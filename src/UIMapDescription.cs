/*
 * Shows the detail panel for one world-map zone and starts a zone move when the move is confirmed.
 * SetActive stores the chosen zone in currZoneIndex and fills the title, which turns red when the
 * avatar is below the level limit of the portal leading into the zone. It also picks the map
 * texture and shows the travel cost. OnClickMoveZone later reads the same field. Level limits come
 * from the portal list of the zone before the target in its chain. The cost comes from walking
 * portals from the avatar's current zone to the target and counting the hops.
 */
using UnityEngine;

public class UIMapDescription : MonoBehaviour {

	public UITexture MapTexture;
	public UILabel LBDescTitle;
	public UILabel LBDescription;
	public UILabel LBMapPointMoveCost;

	public Texture[] mapTextures;

	/// <summary>
	/// Target zone of the open panel; getMoveCost reads it through this. while its local variable
	/// of the same name tracks the walk.
	/// </summary>
	private int currZoneIndex = 0;

	public void SetActive(bool isActive, int zoneIndex)
	{
		// Content is refreshed only when showing; hiding leaves the last zone and labels in place.
		if(isActive)
		{
			// Stored before getMoveCost runs, because its E_Z022 branch reads this field to choose
			// a chain.
			currZoneIndex = zoneIndex;

			setMapNameLabel(currZoneIndex);
			setTexture(currZoneIndex);
			setCostLabel(getMoveCost(zoneIndex));
		}

		this.setActivate(isActive);
	}

	public void OnClickMoveZone()
	{
		// Returns with no message when the first entry of the first player's mCommunityObjectInfo
		// is non-zero.
		if(InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0] != 0 ) 
		{
			return;
		}

		if(currZoneIndex == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 현재 있는 장소로는 이동할 수 없습니다.");
			return;
		}

		/// 포탈 레벨 체크
		/// 23,24,25
		/// 1,4,5,6
		/// 2,7,8,9
		/// 3,10,11,12

		/// 포탈 전체 데이터를 얻어 온다.

		/// 현재 위치와 연결된 곳의 포탈 데이터를 얻어 온다.

		/// 목표 지점과 비교후 포탈 레벨 체크 한다.
		int portalZoneIndex = 0;
		// Picks the zone whose portal list holds the way in. Each zone maps to the one before it
		// in its chain (E_Z005 to E_Z004, E_Z008 to E_Z007), and E_Z001, E_Z002 and E_Z003 map to
		// themselves. Zones at or past E_Z022 map to E_Z006 when the index minus 1 is 21 or less,
		// and to the index minus 1 otherwise. Any other zone leaves 0.
		if(currZoneIndex >= (int)eZONE_INDEX.E_Z022)
		{
			if(currZoneIndex-1 <= 21)
			{
				portalZoneIndex = (int)eZONE_INDEX.E_Z006;
			}
			else
			{
				portalZoneIndex = currZoneIndex-1;
			}
		}
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z001) { portalZoneIndex = (int)eZONE_INDEX.E_Z001; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z004) { portalZoneIndex = (int)eZONE_INDEX.E_Z001; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z005) { portalZoneIndex = (int)eZONE_INDEX.E_Z004; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z006) { portalZoneIndex = (int)eZONE_INDEX.E_Z005; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z002) { portalZoneIndex = (int)eZONE_INDEX.E_Z002; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z007) { portalZoneIndex = (int)eZONE_INDEX.E_Z002; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z008) { portalZoneIndex = (int)eZONE_INDEX.E_Z007; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z009) { portalZoneIndex = (int)eZONE_INDEX.E_Z008; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z003) { portalZoneIndex = (int)eZONE_INDEX.E_Z003; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z010) { portalZoneIndex = (int)eZONE_INDEX.E_Z003; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z011) { portalZoneIndex = (int)eZONE_INDEX.E_Z010; }
		else if(currZoneIndex == (int)eZONE_INDEX.E_Z012) { portalZoneIndex = (int)eZONE_INDEX.E_Z011; }

		int limitlevel = 0;
		// limitlevel stays 0 when the list is null or no portal leads to the target, which lets
		// the move pass the level check; the first matching portal wins.
		PORTAL_DATA[] portalData = S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(portalZoneIndex);

		if(portalData != null)
		{
			for(int i=0; i<portalData.Length; i++)
			{
				if(portalData[i].mToZoneIndex == currZoneIndex)
				{
					limitlevel = portalData[i].mLimitLevel;
					break;
				}
			}
		}

		if(limitlevel > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 레벨 제한으로 이동할 수 없는 지역입니다.", Color.red);
			return;
		}

		/// 캠 카메라 회전 값 저장
		if(null != InGameManager.Instance)
		{
			// Keeps the camera's current rotation in global state before the zone request is sent.
			S01_GLOBAL_OBJECT.Instance.preservedCamData = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().CurrentRotation;
		}
		// Requests the move over the network with E_MOVE and the target; this method neither waits
		// for nor checks a reply.
		S02_NETWORK_OBJECT.Instance.T_ZONE_1((int)eZONE_JUMP.E_MOVE, currZoneIndex);
	}

	public void Initialzie()
	{
		initialzie();
	}
	public void Reset()
	{
		reset();
	}

	private void initialzie()
	{
		// Fills the title for zone 1 once, then reset() hides the panel.
		setMapNameLabel(1);
		reset();
	}

	private void setTexture(int zoneIndex)
	{
		// The texture slot is zoneIndex-1, clamped at 0, and moved down 9 slots once it reaches
		// (int)E_Z012. mapTextures must be long enough for that slot, because the null checks do
		// not bound the index.
		int index = zoneIndex-1;

		if(index <= 0)
		{
			index = 0;
		}
		else if(index >= (int)eZONE_INDEX.E_Z012)
		{
			index -= 9;
		}

		if(null != mapTextures && null != mapTextures[index])
		{
			this.MapTexture.mainTexture = mapTextures[index];
		}
	}

	private void setMapNameLabel(int zoneIndex)
	{
		string mapName = string.Empty;


		/// 포탈 전체 데이터를 얻어 온다.
		/// 현재 위치와 연결된 곳의 포탈 데이터를 얻어 온다.

		int portalZoneIndex = 0;
		// Uses the same predecessor mapping and limit lookup as OnClickMoveZone, here only to
		// choose the title colour.
		if(zoneIndex >= (int)eZONE_INDEX.E_Z022)
		{
			if(zoneIndex-1 <= 21)
			{
				portalZoneIndex = (int)eZONE_INDEX.E_Z006;
			}
			else
			{
				portalZoneIndex = zoneIndex-1;
			}
		}
		else if(zoneIndex == (int)eZONE_INDEX.E_Z001) { portalZoneIndex = (int)eZONE_INDEX.E_Z001; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z004) { portalZoneIndex = (int)eZONE_INDEX.E_Z001; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z005) { portalZoneIndex = (int)eZONE_INDEX.E_Z004; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z006) { portalZoneIndex = (int)eZONE_INDEX.E_Z005; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z002) { portalZoneIndex = (int)eZONE_INDEX.E_Z002; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z007) { portalZoneIndex = (int)eZONE_INDEX.E_Z002; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z008) { portalZoneIndex = (int)eZONE_INDEX.E_Z007; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z009) { portalZoneIndex = (int)eZONE_INDEX.E_Z008; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z003) { portalZoneIndex = (int)eZONE_INDEX.E_Z003; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z010) { portalZoneIndex = (int)eZONE_INDEX.E_Z003; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z011) { portalZoneIndex = (int)eZONE_INDEX.E_Z010; }
		else if(zoneIndex == (int)eZONE_INDEX.E_Z012) { portalZoneIndex = (int)eZONE_INDEX.E_Z011; }


		int limitlevel = 0;
		PORTAL_DATA[] portalData = S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(portalZoneIndex);

		if(portalData != null)
		{
			for(int i=0; i<portalData.Length; i++)
			{
				if(portalData[i].mToZoneIndex == zoneIndex)
				{
					limitlevel = portalData[i].mLimitLevel;
					break;
				}
			}
		}


		mapName = findMapName(zoneIndex);
		if(null != this.LBDescTitle)
		{
			// The title is white when the avatar's level reaches the limit and red otherwise; with
			// no matching portal the limit is 0.
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= limitlevel)
				UtilitySetting.SET_LABEL(this.LBDescTitle, mapName, Color.white);
			else
				UtilitySetting.SET_LABEL(this.LBDescTitle, mapName, Color.red);
		}
	}

	private string findMapName(int zoneNumber)
	{
		string mapName = string.Empty;

		// The message id is NEWLIFE plus zoneNumber-1, clamped at 0: zone 3 reads NEWLIFE+2, and
		// zones 0 and 1 both read NEWLIFE.
		int index = zoneNumber - 1;
		if(index <= 0)
		{
			index = 0;
		}

		int messageStartIndex = (int)eGLOBAL_MESSAGE.NEWLIFE;

		mapName = S03_DATA_OBJECT.Instance.GET_MESSAGE(index + messageStartIndex);

		return mapName;
	}

	/// <summary>
	/// Counts portal hops from the global current zone to the destination and charges 1500 per hop,
	/// so three hops give 4500, shown as 4,500. Standing in the destination costs 0.
	/// </summary>
	private int getMoveCost(int destinationZoneIndex)
	{
		int cost = 0;

		if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == destinationZoneIndex)
		{
			return 0;
		}

		int connectCount = 0;
		int currZoneIndex = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER;
		PORTAL_DATA[] portalDatas = null;

		while(currZoneIndex != destinationZoneIndex)
		{
			portalDatas = S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(currZoneIndex);

			// A zone without portal data ends the walk early, and the cost then covers only the
			// hops counted so far.
			if(null == portalDatas)
			{
				break;
			}

			// Moving toward a higher-numbered target follows the portal whose mMinimapIcon is 2.
			// These loops never break, so the last matching portal in the list wins.
			if(currZoneIndex < destinationZoneIndex)
			{
				for(int i=0; i<portalDatas.Length; i++)
				{
					if(portalDatas[i].mMinimapIcon == 2)
					{
						currZoneIndex = portalDatas[i].mToZoneIndex;
					}
				}
			}
			else if(currZoneIndex == (int)eZONE_INDEX.E_Z022)
			{
				// From E_Z022 the walk enters the chain that holds the target in
				// this.currZoneIndex, jumping to that chain's end zone E_Z006, E_Z009 or E_Z012.
				if(this.currZoneIndex == (int)eZONE_INDEX.E_Z001 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z004 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z005 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z006) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mToZoneIndex == (int)eZONE_INDEX.E_Z006)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
				else if(this.currZoneIndex == (int)eZONE_INDEX.E_Z002 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z007 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z008 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z009) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mToZoneIndex == (int)eZONE_INDEX.E_Z009)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
				else if(this.currZoneIndex == (int)eZONE_INDEX.E_Z003 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z010 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z011 || 
				   this.currZoneIndex == (int)eZONE_INDEX.E_Z012) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mToZoneIndex == (int)eZONE_INDEX.E_Z012)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
			}
			else if(currZoneIndex == (int)eZONE_INDEX.E_Z001 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z004 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z005 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z006) 
			{
				// Inside a chain (the E_Z002 and E_Z003 chains below work the same way), a target
				// in the same chain other than its end zone is reached through icon 1 portals. Any
				// other target is reached through icon 2 portals.
				if(destinationZoneIndex == (int)eZONE_INDEX.E_Z001 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z004 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z005) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 1)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
				else
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 2)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
			}
			else if(currZoneIndex == (int)eZONE_INDEX.E_Z002 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z007 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z008 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z009) 
			{
				if(destinationZoneIndex == (int)eZONE_INDEX.E_Z002 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z007 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z008) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 1)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
				else
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 2)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
			}
			else if(currZoneIndex == (int)eZONE_INDEX.E_Z003 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z010 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z011 || 
			   currZoneIndex == (int)eZONE_INDEX.E_Z012) 
			{
				if(destinationZoneIndex == (int)eZONE_INDEX.E_Z003 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z010 || 
				   destinationZoneIndex == (int)eZONE_INDEX.E_Z011) 
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 1)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
				else
				{
					for(int i=0; i<portalDatas.Length; i++)
					{
						if(portalDatas[i].mMinimapIcon == 2)
						{
							currZoneIndex = portalDatas[i].mToZoneIndex;
						}
					}
				}
			}
			else
			{
				// Zones outside the three chains and E_Z022 follow icon 1 portals.
				for(int i=0; i<portalDatas.Length; i++)
				{
					if(portalDatas[i].mMinimapIcon == 1)
					{
						currZoneIndex = portalDatas[i].mToZoneIndex;
					}
				}
			}

			connectCount++;
		}

		cost = connectCount * 1500;

		return cost;
	}

	private void setCostLabel(int cost)
	{
		if(null != LBMapPointMoveCost)
		{
			// {0:n0} formats with group separators and no decimals, following the current culture.
			UtilitySetting.SET_LABEL(LBMapPointMoveCost, string.Format("{0:n0}", cost), Color.white);
		}
	}

	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}
	private void reset()
	{
		setActivate(false);
	}
}
