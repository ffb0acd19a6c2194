/*
 * Drives an in-game minimap by mapping world X/Z positions onto minimap texture pixels and moving
 * the texture under a fixed player arrow. ResetPosition must run on zone entry before tracking
 * works: it picks the zone's terrain size, texture, start offset and marker shift, then places
 * portal icons. Every frame, Update uses those values to rescroll the texture and to pin portal
 * icons inside a fixed radius of the arrow. Enemy markers are taken from a fixed pool by enemy
 * index and positioned the same way. The class also slides a channel list panel open and closed
 * and fills map name and channel labels.
 */
using UnityEngine;

public class UIInGameMiniMap : MonoBehaviour
{
	public UILabel MapName;
	public UILabel ChannelInfo;
	
	public UITexture MiniMapTexture;
	public UISprite Point;
	public Texture2D[] MinimapTextures;
	
	// MapList
	public Transform ChannelRootTransform;
	public UIChannelState[] ChannelSet;
	
	public BoxCollider WorldMapActiveBtnCollider;

	public UISprite[] portalPosIcon;
	public Vector3 ParentPos;
	public UIMinimapEnemyPoint[] enemeyPoint;

	public UILabel playerPosLabel;
	#region Private
	/// <summary>
	/// World size used to scale positions into texture pixels; while it is all zero, the player and
	/// portal placement steps return early rather than divide by it.
	/// </summary>
	private Vector3 currTerrainSize = Vector3.zero;
	
	/// <summary>
	/// Current local position of the minimap texture, offset minus the player's pixel position;
	/// portal and enemy markers are placed relative to it.
	/// </summary>
	private Vector3 mapPos = Vector3.zero;
	private Vector3 mapOffsetPos = Vector3.zero;
	/// <summary>
	/// One entry per portal icon slot: x and y are minimap pixels, z is always 0 and w is the
	/// portal's minimap icon type; unused slots stay all zero and are skipped.
	/// </summary>
	private Vector4[] portalPos;
	/// <summary>
	/// Per-zone shift set by setMapOffsetPos and subtracted from portal and enemy pixel positions;
	/// reset() sets it to zero.
	/// </summary>
	private Vector3 mapDeltaPos = Vector3.zero;

	private Vector2 clipRange;
	
	// Move Channel Transform 
	public TweenPosition TPChannel;
	private bool isTPChannelMoving = false;
	/// <summary>
	/// True while the channel panel is slid open; each click flips it before the tween is rebuilt.
	/// </summary>
	private bool isOpenChannel = false;
	private float tDeltaOffset = 25f;
	private Vector3 tPointPos = Vector3.zero;
	private Vector3 tPortalPos = Vector3.zero;
	private Vector3 tDeltaVector = Vector3.zero;
	private float tAngle = 0f;
	private float tXLimit = 0f;
	private float tYLimit = 0f;
	#endregion
	
	#region MonoBehaviour
	/// <summary>
	/// The arrow's Z rotation is 90 minus the camera yaw, so yaw 0 gives 90 degrees and yaw 90
	/// gives 0. Scrolling runs only once a player exists and a texture has been assigned by
	/// ResetPosition.
	/// </summary>
	void Update()
	{
		if(null != Point && null != InGameManager.Instance.Players[0])
		{
			Point.transform.localEulerAngles = new Vector3(0f, 0f, 90 - Camera.main.transform.localRotation.eulerAngles.y);
		}
		
		if(null != InGameManager.Instance)
		{
			if(null != InGameManager.Instance.Players[0] && null != MiniMapTexture.mainTexture)
			{
				resetPlayerPos();
				resetPortalPos();
			}
		}
	}
	#endregion
	
	#region Interface
	/// <summary>
	/// Reads the terrain size and the panel's clip width and height, then clears state and labels
	/// before filling the channel list; ResetPosition still has to run before the map scrolls.
	/// </summary>
	public void Initialize()
	{
		setCurrTerrainSize(InGameManager.Instance.CurrZoneTerrainSize);

		ParentPos = gameObject.transform.parent.transform.localPosition;
		clipRange = new Vector2(this.GetComponent<UIPanel> ().finalClipRegion.z, this.GetComponent<UIPanel> ().finalClipRegion.w);

		reset();
		setChannel();
	}

	/// <summary>
	/// Returns true when an active marker already tracks enemyIndex, and false when none does or
	/// the pool is empty.
	/// </summary>
	public bool GetEmptyEnemyPoint(int enemyIndex)
	{
		bool isGetEmptyEnemyPoint = false;
		for(int i = 0; i < this.enemeyPoint.Length; i++)
		{
			if(this.enemeyPoint[i].IsActive == false)
				continue;
			
			if(this.enemeyPoint[i].EnemyIndex  == enemyIndex)
			{
				isGetEmptyEnemyPoint = true;
				break;
			}
		}

		return isGetEmptyEnemyPoint;
	}

	/// <summary>
	/// Clears only the first active marker tagged with enemyIndex; inactive markers with a matching
	/// index are skipped.
	/// </summary>
	public void ResetEnemyPoint(int enemyIndex)
	{
		for(int i = 0; i < this.enemeyPoint.Length; i++)
		{
			if(enemyIndex != this.enemeyPoint[i].EnemyIndex)
				continue;

			if(this.enemeyPoint[i].IsActive == true)
			{
				this.enemeyPoint[i].Reset();
				break;
			}
		}
	}
	
	/// <summary>
	/// When every slot is taken, nothing happens. Calling it twice for one enemy takes two slots,
	/// so callers can check GetEmptyEnemyPoint first.
	/// </summary>
	public void SetActiveEnemyPoint(int enemyIndex)
	{
		for (int i = 0; i < this.enemeyPoint.Length; i++)
		{
			// Only a slot that is inactive and has no enemy index (-1) is free; the marker is
			// tagged with the enemyIndex argument.
			if(this.enemeyPoint[i].IsActive == false && this.enemeyPoint[i].EnemyIndex == -1)
			{
				this.enemeyPoint[i].SetActivePoints (enemyIndex);
				break;
			}
		}
	}
	
	/// <summary>
	/// Unlike ResetEnemyPoint, this does not stop at the first match, so every active marker with
	/// this index is moved.
	/// </summary>
	public void UpdateEnemyPoint(int enemyIndex, Vector3 enemyPos)
	{
		for(int i = 0; i < this.enemeyPoint.Length; i++)
		{
			if(this.enemeyPoint[i].IsActive == false)
				continue;

			if(enemyIndex != this.enemeyPoint[i].EnemyIndex)
				continue;
			
			// Scales world X and Z into texture pixels in the same way as the player and the
			// portals, e.g. x 320 on 640-wide terrain with a 320-pixel texture gives 160.
			this.enemeyPoint[i].POS.x = enemyPos.x / currTerrainSize.x * MiniMapTexture.width;
			this.enemeyPoint[i].POS.y = enemyPos.z / currTerrainSize.z * MiniMapTexture.height;

			// Adding mapPos makes the marker scroll with the texture, and mapDeltaPos applies the
			// same per-zone shift used for portal icons.
			Vector3 pos = new Vector3 (mapPos.x + (this.enemeyPoint[i].POS.x - mapDeltaPos.x),
			                           mapPos.y + (this.enemeyPoint[i].POS.y - mapDeltaPos.y * 1),
			                           0);

			this.enemeyPoint[i].transform.localPosition = pos;
		}
	}
	
	/// <summary>
	/// Each click flips the open state and starts a tween in the new direction, so a click during a
	/// tween reverses it from its start point rather than from where it is.
	/// </summary>
	public void OnClickSelectChannel()
	{
		if(isTPChannelMoving == false)
		{
			isTPChannelMoving = true;
		}
		isOpenChannel = !isOpenChannel;
		TweenChannel();
		
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
	}
	
	public void OnFinishedChannel()
	{
		isTPChannelMoving = false;
	}
	
	/// <summary>
	/// Open slides the panel from x 233 to -70 and close does the reverse; ResetToBeginning
	/// restarts the tween from its from value each time.
	/// </summary>
	public void TweenChannel()
	{
		if(isOpenChannel)
		{
			TPChannel.from = new Vector3(233f, 0f);
			TPChannel.to = new Vector3(-70f, 0f);
			
			TPChannel.enabled = true;
			TPChannel.ResetToBeginning();
		}
		else
		{
			TPChannel.from = new Vector3(-70f, 0f);
			TPChannel.to = new Vector3(233f, 0f);
			
			TPChannel.enabled = true;
			TPChannel.ResetToBeginning();
		}
	}
	
	/// <summary>
	/// Puts the panel at x 233, the closed endpoint of TweenChannel, so the next click opens it.
	/// </summary>
	public void ResetChannel()
	{
		// 초기 값 값 설정
		isOpenChannel = false;
		TPChannel.transform.localPosition = new Vector3(233f, 0f);
		isTPChannelMoving = false;
	}
	
	public void OnClickActiveWorldMap()
	{
		if(null != UIInGame.Instance)
		{
			UIInGame.Instance.OpenMenuOnly();
		}
	}
	
	/// <summary>
	/// Order matters: terrain size and offset are set first, the texture offset is read back into
	/// mapOffsetPos, and only then are the player and portal positions computed from them.
	/// </summary>
	public void ResetPosition(Vector3 terrainSize)
	{
		setCurrTerrainSize(terrainSize);
		
		setMapOffsetPos(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
		
		// Zone to texture slot, traced: zone 1 gives 0, zone 5 gives 4, zones 13/16/19 share 12,
		// 14/17/20 share 13, 15/18/21 share 14, and zone 22 gives 21-6=15, up to zone 28 giving
		// 21.
		int textureIndex = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1;
		
		// Zone numbers of 1 or less all use the first texture.
		if(0 >= textureIndex)
			textureIndex = 0;
		else if(13 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 16 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 19 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
			textureIndex = 12;
		else if(14 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 17 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 20 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
			textureIndex = 13;
		else if(15 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 18 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 21 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
			textureIndex = 14;
		else if(18 <= textureIndex)
			textureIndex -= 6;
		
		MiniMapTexture.mainTexture = MinimapTextures[textureIndex];
		MiniMapTexture.color = Color.white;
		
		// Captures the offset setMapOffsetPos just applied, so resetPlayerPos scrolls from that
		// base every frame.
		mapOffsetPos = MiniMapTexture.transform.localPosition;
		
		// 포탈 유무 체크
		resetPlayerPos();
		setPortalIcons();

		if(null != Point) {
			// The pivot for portal clamping is 100 units above the player arrow.
			tPointPos = new Vector3(Point.transform.localPosition.x, Point.transform.localPosition.y + 100f, 0f);
		}

		for(int i = 0; i < enemeyPoint.Length; i++)
		{
			enemeyPoint[i]. Initialize(currTerrainSize, new Vector3(MiniMapTexture.width, MiniMapTexture.height, 0));
		}
	}
	
	public void UpdateMinimapData()
	{
		resePortalIcons();
	}
	
	/// <summary>
	/// setActiveChannelRoot(true) disables the world map collider, so the following call is needed
	/// to leave it enabled.
	/// </summary>
	public void Reset()
	{
		setActiveChannelRoot(true);
		
		setActiveWorldMapBtnCollider(true);
		
		ResetChannel();
	}
	#endregion
	
	#region Private
	/// <summary>
	/// The listed zones replace the passed terrain size with fixed sizes; every other zone keeps
	/// the argument.
	/// </summary>
	private void setCurrTerrainSize(Vector3 terrainSize)
	{
		currTerrainSize = terrainSize;
		
		switch(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
		{
		case 13: case 16: case 19:
			currTerrainSize = new Vector3(660, 0, 780);
			break;
		case 14: case 17: case 20:
			currTerrainSize = new Vector3(720, 0, 640);
			break;
		case 15: case 18: case 21:
			currTerrainSize = new Vector3(640, 0, 720);
			break;
		case 23:
			currTerrainSize = new Vector3(1024, 0, 846);
			break;
		case 26:
			currTerrainSize = new Vector3(640, 0, 780);
			break;
		case 27:
			currTerrainSize = new Vector3(780, 0, 640);
			break;
		case 28:
			currTerrainSize = new Vector3(780, 0, 640);
			break;
		}
	}
	
	private void resetPlayerPos()
	{
		if(Vector3.zero == currTerrainSize)
			return;

		
		Vector3 playerPos = Vector3.zero;

		// Player X maps to pixel x and world Z to pixel y; the texture is then moved by the
		// negative of that, so the player's spot stays under the arrow.
		playerPos.x = InGameManager.Instance.Players[0].transform.localPosition.x / currTerrainSize.x * MiniMapTexture.width;
		playerPos.y = InGameManager.Instance.Players[0].transform.localPosition.z / currTerrainSize.z * MiniMapTexture.height;
		
		// Calculate, Set Position
		mapPos = new Vector3(mapOffsetPos.x - playerPos.x, mapOffsetPos.y - playerPos.y, 0);
		MiniMapTexture.transform.localPosition = mapPos;

		if(null != playerPosLabel) {
			UtilitySetting.SET_LABEL(playerPosLabel, string.Format("X : {0}, Y : {1}", playerPos.x, playerPos.y), Color.white);
		}
	}
	
	/// <summary>
	/// Hides every icon, rebuilds portalPos for portals with mIndex above 0 in array order, shows
	/// one icon per kept portal, then sets their colours.
	/// </summary>
	private void setPortalIcons()
	{
		if(Vector3.zero == currTerrainSize)
			return;
		
		for(int i = 0; i < portalPosIcon.Length; i++) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, portalPosIcon[i].gameObject);
		}
		
		// A fresh array keeps slots from a previous zone from carrying over; slots with no portal
		// stay all zero.
		portalPos = new Vector4[portalPosIcon.Length];
		int arrayCount = 0;
		// Valid portals beyond the icon count are skipped here, as in resePortalIcons.
		for(int i = 0; i < InGameManager.Instance.PORTAL.Length; i++) {
			if(0 >= InGameManager.Instance.PORTAL[i].mIndex)
				continue;
			
			if(arrayCount >= portalPosIcon.Length)
				continue;
			
			// 포탈 설정
			portalPos[arrayCount].x = InGameManager.Instance.PORTAL[i].mPos_X / currTerrainSize.x * MiniMapTexture.width;
			portalPos[arrayCount].y = InGameManager.Instance.PORTAL[i].mPos_Z / currTerrainSize.z * MiniMapTexture.height;
			portalPos[arrayCount].z = 0;
			portalPos[arrayCount].w = InGameManager.Instance.PORTAL[i].mMinimapIcon;
			
			portalPosIcon[arrayCount].transform.localPosition = new Vector3(portalPos[arrayCount].x, portalPos[arrayCount].y, 0);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, portalPosIcon[arrayCount].gameObject);
			
			++arrayCount;
		}
		
		resePortalIcons();
	}

	private void resePortalIcons()
	{
		int arrayCount = 0;
		// Walks portals with the same filter and order as setPortalIcons so the counter lands on
		// the same icon. Cyan means the current avatar's level meets the portal's limit level,
		// black means it does not.
		for(int i = 0; i < InGameManager.Instance.PORTAL.Length; i++) {
			if(0 >= InGameManager.Instance.PORTAL[i].mIndex)
				continue;
			
			if(arrayCount >= portalPosIcon.Length)
				continue;
			
			// 비활성화 조건 체크
			if(InGameManager.Instance.PORTAL[i].mLimitLevel <= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel) {
				portalPosIcon[arrayCount].color = Color.cyan;
			} else {
				portalPosIcon[arrayCount].color = Color.black;
			}
			
			++arrayCount;
		}
	}
	
	/// <summary>
	/// Runs every frame and sets positions only from the stored portalPos, so it needs
	/// setPortalIcons to have filled it.
	/// </summary>
	private void resetPortalPos()
	{
		if(null == portalPos)
			return;

		for (int i = 0; i < portalPos.Length; i++)
		{
			if(i >= portalPosIcon.Length)
				continue;

			// An all-zero slot has no portal behind it.
			if(portalPos[i] == Vector4.zero) {
				continue;
			}
			
			// 0, 0 에 중심을 두자 
			Vector3 pos = new Vector3 (mapPos.x + (portalPos[i].x - mapDeltaPos.x),
				                           mapPos.y + (portalPos[i].y - mapDeltaPos.y),
				                           0);
			// The limit point lies 80 units (200 * 0.4) from the arrow pivot toward the portal.
			// Example: pivot (0,100) and portal at (200,100) give angle 0 and limits (80,100); x
			// is cut to 80 and y stays 100, so the icon sits at (80,100).
			tDeltaVector = pos - tPointPos;
			tAngle = Mathf.Atan2(tDeltaVector.y, tDeltaVector.x);
			// radius 값
			tXLimit = Mathf.Cos(tAngle) * 200f * 0.4f + tPointPos.x;
			tYLimit = Mathf.Sin(tAngle) * 200f * 0.4f + tPointPos.y;

			// A portal right of the origin is pulled back to the limit when past it, and one left
			// of it when it lies further left.
			if(pos.x > 0) {
				if(tXLimit < pos.x) {
					tPortalPos.x = tXLimit;
				}  else {
					tPortalPos.x = pos.x;
				}
			} else {
				if(tXLimit > pos.x) {
					tPortalPos.x = tXLimit;
				}  else {
					tPortalPos.x = pos.x;
				}
			}

			// The Y clamp is offset by 110 above the origin and by 100 below it, so the clamped
			// band is shifted downward from the limit point.
			if(pos.y > 0) {
				if(tYLimit < pos.y) {
					tPortalPos.y = tYLimit - 110;
				} else {
					if(tYLimit-110 < pos.y) {
						tPortalPos.y = pos.y;
					} else {
						tPortalPos.y = tYLimit - 110;
					}
				}
			} else {
				if(tYLimit > pos.y) {
					if(tYLimit - 100 < pos.y) {
						tPortalPos.y = pos.y;
					} else {
						tPortalPos.y = tYLimit - 100;
					}
				} else {
					tPortalPos.y = tYLimit;
				}
			}

			portalPosIcon[i].transform.localPosition = tPortalPos;

			// Types 1, 2 and 3 get fixed colours each frame and replace the level colours from
			// resePortalIcons; any other type keeps its level colour.
			if(portalPos[i].w == 1.0f) {					// 다음 맵 OP
				portalPosIcon[i].color = Color.cyan;
			} else if(portalPos[i].w == 2.0f) {				// 보물상자
				portalPosIcon[i].color = Color.red;
			} else if(portalPos[i].w == 3.0f) {				// 보스몬스터
				portalPosIcon[i].color = Color.magenta;
			}
		}
	}

	private void setMapNameLabel()
	{
		string mapName = string.Empty;
		mapName = findMapName(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

		if(null != MapName) {
			UtilitySetting.SET_LABEL(MapName, mapName, Color.white);
		}
	}

	private void setChannelInfoLabel()
	{
		string channelInfo = string.Empty;
		
		// Builds the label as "(" + message 293 + ".N)", where N is the current channel number.
		channelInfo = "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE(293);
		channelInfo += string.Format(".{0})", S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER);

		if(null != ChannelInfo) {
			UtilitySetting.SET_LABEL(ChannelInfo, channelInfo, Color.white);
		}
	}
	
	private string findMapName(int zoneNumber)
	{
		string mapName = string.Empty;
		int zoneIndex = zoneNumber - 1;
		if( 0 >= zoneIndex ) {
			zoneIndex = 0;
		}
		
		// Names are read from consecutive message ids starting at 265, so zone 5 reads 269 and
		// zones of 1 or less read 265.
		int messageBaseNum = 265;
		mapName = S03_DATA_OBJECT.Instance.GET_MESSAGE( zoneIndex + messageBaseNum );
		
		return mapName;
	}
	
	/// <summary>
	/// Sets the texture's start position and the marker shift for each zone. A zone not listed gets
	/// a zero offset and keeps the previous mapDeltaPos.
	/// </summary>
	private void setMapOffsetPos(int zoneNumber)
	{
		// 전재사항 각맵의 크기는 640 X 780 이다.  
		//미니맵 이미지는 320, 360 이다.
		Vector3 offsetPos = Vector3.zero;
		// MapCenter는 0 0 0의 Offset
		switch( zoneNumber ) {
			case 1:		// DistrictData - 1
				offsetPos = new Vector3(-8, 6.5f, 0);
				mapDeltaPos = new Vector3(-10, 80, 0);
				break;
			case 2:		// DistrictData - 2
				offsetPos = new Vector3(-60, 240, 0);
				mapDeltaPos = new Vector3(-50, 300, 0);
				break;
			case 3:		// DistrictData - 3
				offsetPos = new Vector3(0, 250, 0);
				mapDeltaPos = new Vector3(0, 320, 0);
				break;
			case 4:		/// DistrictData - 4
				offsetPos = new Vector3(30, -50, 0);
				mapDeltaPos = new Vector3(40, 60, 0);
				break;
			case 5:		// DistrictData - 5
				offsetPos = new Vector3(-355, 345, 0);
				mapDeltaPos = new Vector3(-340, 440, 0);
				break;
			case 6:		// DistrictData - 6
				offsetPos = new Vector3(340, 350, 0);
				mapDeltaPos = new Vector3(340, 450, 0);
				break;
			case 7:		// DistrictData - 7
				offsetPos = new Vector3(35, -100, 0);
				mapDeltaPos = new Vector3(50, 0, 0);
				break;
			case 8:		// DistrictData - 8
				offsetPos = new Vector3(250, 280, 0);
				mapDeltaPos = new Vector3(240, 370, 0);
				break;
			case 9:		// DistrictData - 9
				offsetPos = new Vector3(-330, 300, 0);
				mapDeltaPos = new Vector3(-340, 410, 0);
				break;
			case 10:		// DistrictData - 10
				offsetPos = new Vector3(0, -50, 0);
				mapDeltaPos = new Vector3(0, 50, 0);
				break;
			case 11:		// DistrictData - 11
				offsetPos = new Vector3(-350, 300, 0);
				mapDeltaPos = new Vector3(-350, 400, 0);
				break;
			case 12:		// DistrictData - 12
				offsetPos = new Vector3(240, 200, 0);
				mapDeltaPos = new Vector3(240, 300, 0);
				break;
			case 13: case 16: case 19:	// DistrictData - 13	// .. 키메라
				offsetPos = new Vector3(180, -120, 0);
				mapDeltaPos = new Vector3(180, -30, 0);
				break;
			case 14: case 17: case 20:	// DistrictData - 14	// 기정사실
				offsetPos = new Vector3(500, 230, 0);
				mapDeltaPos = new Vector3(500, 330, 0);
				break;
			case 15: case 18: case 21:	// DistrictData - 15	// 세상과의 단절	
				offsetPos = new Vector3(-340, 400, 0);
				mapDeltaPos = new Vector3(-335, 500, 0);
				break;
			case 22:		// DistrictData - 22	// 마음의 끝
				offsetPos = new Vector3(-110, 190, 0);
				mapDeltaPos = new Vector3(-100, 280, 0);
				break;
			case 23:		// DistrictData - 23	// 정면돌파
				offsetPos = new Vector3(-230, -100, 0);
				mapDeltaPos = new Vector3(-220, 0, 0);
				break;
			case 24:		// DistrictData - 24	// 금단의 숲
				offsetPos = new Vector3(8, 170, 0);
				mapDeltaPos = new Vector3(8, 270, 0);
				break;
			case 25:		// DistrictData - 25	// 시원의 산길
				// Only the offset is set here, so mapDeltaPos keeps whatever it held before this
				// call.
				offsetPos = new Vector3(0, -100, 0);
				break;
			case 26:		// DistrictData - 26	// 듀로스
				offsetPos = new Vector3(-110, 400, 0);
				mapDeltaPos = new Vector3(-100, 500, 0);
				break;
			case 27:		// DistrictData - 27	// 룰루
				offsetPos = new Vector3(-420, 600, 0);
				mapDeltaPos = new Vector3(-420, 700, 0);
				break;
			case 28:		// DistrictData - 28	// 망령들의 성지
				offsetPos = new Vector3(180, 600, 0);
				mapDeltaPos = new Vector3(180, 700, 0);
				break;
		}
		
		// ResetPosition reads this position back as mapOffsetPos.
		MiniMapTexture.transform.localPosition = offsetPos;
	}
	
	/// <summary>
	/// The world map collider is always set to the opposite of the channel root's state.
	/// </summary>
	private void setActiveChannelRoot(bool isActive)
	{
		setActiveWorldMapBtnCollider(!isActive);
		
		if(null != ChannelRootTransform) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChannelRootTransform.gameObject);
		}
	}
	
	/// <summary>
	/// Channels are filled in blocks of div_num players. Example: limit 100 with a divisor constant
	/// of 5 gives div_num 20, and 45 present players give onState 2, so channels 1 to 3 are active
	/// and the rest get 0 players and false.
	/// </summary>
	private void setChannel()
	{
		// div_num must be at least 1, so the player limit must not be below the divisor constant,
		// or the next division fails.
		int div_num = (S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM / UtilitySetting.LIMIT_CHANNEL_DEVIDE_CONST);
		int onState = S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM / div_num;
		int playerNum = -1;
		int totalNum = S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM;
		
		for(int i = 0; i < ChannelSet.Length; i++) {
			playerNum = totalNum - div_num;
			if(i < (onState + 1)) {
				ChannelSet[i].SetChannelData((i+1), playerNum, true);
				totalNum -= div_num;
			}
			else {
				ChannelSet[i].SetChannelData((i+1), 0, false);
			}
		}
	}
	
	private void setActiveWorldMapBtnCollider(bool isActive)
	{
		if(null != WorldMapActiveBtnCollider) {
			WorldMapActiveBtnCollider.GetComponent<BoxCollider>().enabled = isActive;
		}
	}
	
	/// <summary>
	/// Clears per-zone scroll and clamp values and every enemy marker, then refreshes the name and
	/// channel labels and closes the channel panel.
	/// </summary>
	private void reset()
	{
		mapDeltaPos = Vector3.zero;
		tDeltaVector = Vector3.zero;
		tPortalPos = Vector3.zero;
		tPointPos = Vector3.zero;

		tDeltaOffset = 25f;
		tAngle = 0f;

		tXLimit = 0f;
		tYLimit = 0f;

		for(int i = 0; i < this.enemeyPoint.Length; i++)
		{
			this.enemeyPoint[i].Reset();
		}

		setMapNameLabel();
		setChannelInfoLabel();
		
		// As in Reset, the second call re-enables the collider that setActiveChannelRoot(true)
		// turned off.
		setActiveChannelRoot(true);
		setActiveWorldMapBtnCollider(true);
		
		ResetChannel();
	}
	#endregion
}
