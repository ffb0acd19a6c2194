/*
 * Drives an in-game panel that shows the name, level, HP and faction or target icon of one actor:
 * either an actor the player picked (monster, NPC, quest NPC or another player) or an actor
 * involved in a hit. Public setters record a mode in activeType (1 for picked, 2 for hit target,
 * -1 after reset). They then go through activePICKActorInfo or activeTargetInfo and the small
 * label and icon setters, each of which skips a widget left unassigned. Picking another player
 * stores that player's ids in S01_GLOBAL_OBJECT. The trade, PVP and friend buttons later find that
 * player again and open a request popup, whose callbacks send network requests to the same stored
 * ids.
 */
using System;
using UnityEngine;

public class UIInGameActorInfo : MonoBehaviour 
{
	/// <summary>
	/// Root object of the panel; setActive toggles it and GetIsActive reports its activeSelf.
	/// </summary>
	public GameObject Obj_Hp;

	/// <summary>
	/// Menu shown only when another player is picked (activePICKActorInfo type 2) and hidden in
	/// every other path.
	/// </summary>
	public GameObject PickingTopMenu;
	public UISprite CurrTargetIcon;
	public UISprite CurrActorTriveIcon;
	public UILabel LBName;
	public UILabel LBLv;
	public UILabel LBHP;

	public UIProgressBar ProgressHP;

	/// <summary>
	/// Set true only by SetActive_PICK_QuestNPCActor; every other setter and reset put it back to
	/// false.
	/// </summary>
	private bool isActiveByQuestPurpose = false;
	private Vector3 currActiveTargetPos;
	
	/// <summary>
	/// Index of the actor last shown by a hit update; the hit paths compare against it to decide
	/// whether name, level and icons must be rebuilt, and reset puts it back to -1 so the next hit
	/// always rebuilds.
	/// </summary>
	private int currTargetObjectIndex = -1;
	/// <summary>
	/// Stored next to currTargetObjectIndex, but the rebuild check compares only the index.
	/// </summary>
	private int currTargetObjectUniqId = -1;
	/// <summary>
	/// Mode of the panel: 1 after a pick setter, 2 after a hit update, -1 after reset; read through
	/// GetActiveType.
	/// </summary>
	private int activeType = -1;

	/// <summary>
	/// 거래
	/// </summary>
	public void OnClickTrade()
	{
		// 유저부터 체크, 대기
		if (InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0] != 0)
		{
			// The local player (Players[0]) already has a non-zero first community slot, so no new
			// request is opened; returning here also skips Reset, so the panel stays as it is.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
			return;
		}
		else
		{
			if (null != InGameManager.Instance)
			{
				for (int i=0; i<InGameManager.Instance.Players.Length; ++i)
				{
					if (InGameManager.Instance.Players[i].mValidState == false)	continue;

					// The target is matched on both ObjectIndex and UniqueNumber, the pair that
					// SetActive_PICK_PlayerACtor stored when the player was picked; invalid slots
					// are skipped before the compare.
					if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
					    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
					{
						// 상대방 대기 체크
						if (InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0] != 0)	
						{
							// The other player's own first community slot is non-zero, so the
							// request is refused with a different message and, again, without a
							// reset.
							S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
							return;
						}

						// The first argument selects the popup kind: 1 here, 0 for PVP and 2 for
						// friend; the confirm and cancel delegates given here send the matching
						// network codes.
						UIController.Instance.SetActiveCommunityRequestPopup(1, 
							                                                 InGameManager.Instance.Players[i].AvatarInfo.mAvatarName, 
							                                                 onTradeConfirmCallback, onTradeCancelCallback);
						break;
					}
				}
			}
		}
		
		// Reached after the popup opens, or when no valid player matches the stored ids; in both
		// cases the panel is cleared.
		Reset();
	}
	
	/// <summary>
	/// 귓속말
	/// </summary>
	public void OnClickWisper()
	{
		// No request is made; the button only clears the panel.
		Reset();
	}
	
	/// <summary>
	/// 비무
	/// </summary>
	public void OnClickPVP()
	{
		// Same flow as OnClickTrade, only with popup kind 0 and the PVP callbacks.
		if (InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0] != 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
			return;
		}
		else
		{
			if (null != InGameManager.Instance)
			{
				for (int i=0; i<InGameManager.Instance.Players.Length; ++i)
				{
					if (InGameManager.Instance.Players[i].mValidState == false)	continue;
					
					if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
					    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
					{
						// 상대방 대기 체크
						if (InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0] != 0)	
						{
							S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
							return;
						}
						
						// Popup kind 0; confirm sends community code 1 and cancel may send code 2
						// (see the callbacks below).
						UIController.Instance.SetActiveCommunityRequestPopup(0, 
						                                                     InGameManager.Instance.Players[i].AvatarInfo.mAvatarName, 
						                                                     onPvpConfirmCallback, onPvpCancelCallback);
						break;
					}
				}
			}
		}
		
		Reset();
	}
	
	/// <summary>
	/// 파티
	/// </summary>
	public void OnClickParty()
	{
		// No request is made; the button only clears the panel.
		Reset();
	}
	
	/// <summary>
	/// 친구
	/// </summary>
	public void OnClickFriend()
	{
		// Same flow as OnClickTrade, only with popup kind 2 and the friend callbacks.
		if (InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0] != 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
			return;
		}
		else
		{
			if (null != InGameManager.Instance)
			{
				for (int i=0; i<InGameManager.Instance.Players.Length; ++i)
				{
					if (InGameManager.Instance.Players[i].mValidState == false)	continue;
					
					if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
					    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
					{
						// 상대방 대기 체크
						if (InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0] != 0)	
						{
							S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
							return;
						}
						
						// Popup kind 2; confirm sends community code 10 and cancel may send code
						// 11.
						UIController.Instance.SetActiveCommunityRequestPopup(2, 
						                                                     InGameManager.Instance.Players[i].AvatarInfo.mAvatarName, 
						                                                     onFriendConfirmCallback, onFriendCancelCallback);
						break;
					}
				}
			}
		}
		
		Reset();
	}
	
	/// <summary>
	/// 문파
	/// </summary>
	public void OnClickGuild()
	{
		// No request is made; the button only clears the panel.
		Reset();
	}
	
	/// <summary>
	/// 몬스터 정보
	/// </summary>
	/// <param name="enemyInfo">Enemy info.</param>
	public void SetActive_PICK_EnemyActor(EnemyActor enemyInfo)
	{
		if (null == enemyInfo)	return;
		
		activeType = 1;
		currActiveTargetPos = enemyInfo.GetCoord1();
		isActiveByQuestPurpose = false;
		
		// Type 1 first fills the labels in white with a placeholder 1/1 HP, then the three setters
		// below overwrite them with the real values. Tribe -1 hides the tribe icon.
		activePICKActorInfo(1,
							S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyInfo.MonsterInfo.mIndex),
							S03_DATA_OBJECT.Instance.GetMonsterName(enemyInfo.MonsterInfo.mIndex),
							-1, -1, -1);
		
		// The colour comes from the level gap between monster and avatar, so name, HP and level
		// share that colour.
		setNameLabel(S03_DATA_OBJECT.Instance.GetMonsterName(enemyInfo.MonsterInfo.mIndex), getMonsterNameColor(enemyInfo.MonsterInfo));
		// mLifeInfo[1] is passed as current HP and mLifeInfo[0] as maximum, e.g. 30 and 120 give a
		// bar at 0.25 and the text "30/120".
		setHpLabel(true, enemyInfo.MonsterInfo.mLifeInfo[1], enemyInfo.MonsterInfo.mLifeInfo[0], getMonsterNameColor(enemyInfo.MonsterInfo));
		setLvLabel(true, S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyInfo.MonsterInfo.mIndex), getMonsterNameColor(enemyInfo.MonsterInfo));
	}
	
	/// <summary>
	/// NPC 정보
	/// </summary>
	/// <param name="npcInfo">Npc info.</param>
	public void SetActive_PICK_NPCActor(NPCActor npcInfo)
	{
		if (null == npcInfo)
		{
			return;
		}

		activeType = 1;
		currActiveTargetPos = npcInfo.GetCoord1();
		isActiveByQuestPurpose = false;
		
		// Type 0 shows the tribe icon taken from NPC data, keeps the placeholder 1/1 HP and shows
		// 999 as the level; outlaw state and guild are passed as -1.
		activePICKActorInfo(0, 999,
							S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(npcInfo.NpcInfo.mIndex),
							S03_DATA_OBJECT.Instance.GET_TRIBE_WITH_NPC_DATA(npcInfo.NpcInfo.mIndex), -1, -1);
	}
	
	/// <summary>
	/// 퀘스트 자동 실행에 사용되는 Setter
	/// </summary>
	/// <param name="tribe">Tribe.</param>
	/// <param name="name">Name.</param>
	/// <param name="targetPos">Target position.</param>
	public void SetActive_PICK_QuestNPCActor(int tribe, string name, Vector3 targetPos)
	{
		// Has no null check and reads no actor; tribe, name and position come straight from the
		// caller.
		activeType = 1;
		currActiveTargetPos = targetPos;
		isActiveByQuestPurpose = true;
		
		activePICKActorInfo(0, 999, name, tribe, -1);
	}
	
	/// <summary>
	/// 플레이어 정보 Active
	/// </summary>
	/// <param name="playerActor">Player actor.</param>
	public void SetActive_PICK_PlayerACtor(PlayerActor playerActor)
	{
		if (null == playerActor)	return;

		activeType = 1;
		currActiveTargetPos = playerActor.GetCoord1();
		isActiveByQuestPurpose = false;
		
		// Type 2 colours name and level red when mOutlawState is non-zero, hides the level label
		// and shows PickingTopMenu.
		activePICKActorInfo(2, 
							playerActor.AvatarInfo.mLevel,
							playerActor.AvatarInfo.mAvatarName,
							playerActor.AvatarInfo.mTribe[0],
							playerActor.AvatarInfo.mOutlawState);
		
		// Fills the bar and text with the real HP, but isActive false keeps both hidden.
		setHpLabel(false, 
		           playerActor.AvatarInfo.mLifeInfo[1],
		           playerActor.AvatarInfo.mLifeInfo[0],
		           playerActor.AvatarInfo.mOutlawState == 0 ? Color.white : Color.red);

		// The stored target changes only while the local player's first community slot is 0. A
		// pending request therefore keeps its ids, which the confirm and cancel callbacks still
		// read.
		if (InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0] == 0)
		{
			// 타겟정보 갱신하기 Case : 파티신청, 친구신청, 비무신청, 거래신청
			S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = playerActor.ObjectIndex;
			S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = playerActor.UniqueNumber;
		}
	}

	/// <summary>
	/// Active Target Info
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="gObj">G object.</param>
	/// <param name="dmg">Dmg.</param>
	public void SetActive_TargetActorInfo(int type, GameObject gObj, int dmg)
	{
		// The hit path never shows the player-pick menu.
		activeType = 2;
		setActivePickingMenu(false);
		
		switch (type)
		{
		// gObj must carry the component for the given type; the helpers read its fields without a
		// null check.
		case 0:	//::몬스터
			setActive_TargetEnemyActorInfo(gObj.GetComponent<EnemyActor>(), dmg);
			break;
		case 1:	//::유저
			setActive_TargetPlayerActorInfo(gObj.GetComponent<PlayerActor>(), dmg);
			break;
		default:
			break;
		}
	}

	public int GetActiveType()
	{
		return activeType;
	}

	public bool GetIsActive()
	{
		// With no root object assigned, the panel counts as inactive.
		if (null == Obj_Hp)	return false;
		return Obj_Hp.activeSelf;
	}
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize()
	{
		Reset();
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset()
	{
		reset();
	}

	#region +Delegate

	/// <summary>
	/// 요청자 비무 신청 전송
	/// </summary>
	private void onPvpConfirmCallback()
	{
		// Sends code 1 with the stored target ids, the same ids OnClickPVP used to find the
		// player.
		S02_NETWORK_OBJECT.Instance.T_COMMUNITY(1, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
		                                          S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
	}

	/// <summary>
	/// 요청자 비무 신청 취소
	/// </summary>
	private void onPvpCancelCallback()
	{
		Debug.Log("!!!!! 요청자 비무 신청 취소 !!!!!" + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		
		// While IsPlayerOccupiedByNetwork is set, the cancel goes to the server as code 2;
		// otherwise only the local popup is cleared.
		if (S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
		{
			S02_NETWORK_OBJECT.Instance.T_COMMUNITY(2, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
		                                               S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		}
		else
		{
			if (null != UIController.Instance)
			{
				UIController.Instance.ClearPopup();
			}
		}
	}
	#endregion

	#region +Delegate

	/// <summary>
	/// 요청자 거래 신청 전송
	/// </summary>
	private void onTradeConfirmCallback()
	{
		Debug.Log("!!!!! 요청자 거래 신청 !!!!!" + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		
		// Sends code 4 with the stored target ids.
		S02_NETWORK_OBJECT.Instance.T_COMMUNITY(4, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
		                                          S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
	}
	
	/// <summary>
	/// 요청자 거래 신청 취소
	/// </summary>
	private void onTradeCancelCallback()
	{
		Debug.Log("!!!!! 요청자 거래 신청 취소 !!!!!" + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		
		// Code 5 is sent only while IsPlayerOccupiedByNetwork is set; otherwise the popup is just
		// cleared.
		if (S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
		{
			S02_NETWORK_OBJECT.Instance.T_COMMUNITY(5, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
			                                           S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		}
		else
		{
			if (null != UIController.Instance)
			{
				UIController.Instance.ClearPopup();
			}
		}
	}
	#endregion

	#region +Delegate

	/// <summary>
	/// Sends code 10 with the stored target ids.
	/// </summary>
	private void onFriendConfirmCallback()
	{
		Debug.Log("!!!!! 요청자 친구 신청 !!!!!" + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		
		S02_NETWORK_OBJECT.Instance.T_COMMUNITY(10, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
		                                            S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
	}
	
	/// <summary>
	/// Code 11 is sent only while IsPlayerOccupiedByNetwork is set; otherwise the popup is just
	/// cleared.
	/// </summary>
	private void onFriendCancelCallback()
	{
		Debug.Log("!!!!! 요청자 친구 신청 취소 !!!!!" + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		
		if (S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
		{
			S02_NETWORK_OBJECT.Instance.T_COMMUNITY(11, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex,
			                                            S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		}
		else
		{
			if (null != UIController.Instance)
			{
				UIController.Instance.ClearPopup();
			}
		}
	}

	#endregion
	
	/// <summary>
	/// 하이라이트 메뉴 Obj On/Off
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActivePickingMenu(bool isActive)
	{
		if (null != PickingTopMenu)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, PickingTopMenu);
		}
	}
	
	/// <summary>
	/// 타겟정보 업데이트 (타적중)
	/// </summary>
	/// <param name="enemyActor">Enemy actor.</param>
	private void setActive_TargetEnemyActorInfo(EnemyActor enemyActor, int dmg)
	{
		activeType = 2;
		
		// Only the death check uses dmg; the HP shown below is the stored mLifeInfo[1]. For
		// example, 40 HP and 40 damage give 0, so the panel is reset and hidden.
		if (enemyActor.MonsterInfo.mLifeInfo[1] - dmg <= 0)
		{
			Reset();
		}
		else
		{
			// Name, level and icons are rebuilt only when the hit actor's index differs from the
			// last one shown. Repeated hits on the same actor refresh just the HP.
			if (currTargetObjectIndex != enemyActor.ObjectIndex)
			{
				activeTargetInfo(0,
				                 S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyActor.MonsterInfo.mIndex),
				                 S03_DATA_OBJECT.Instance.GetMonsterName(enemyActor.MonsterInfo.mIndex),
				                 -1, -1);

				setNameLabel(S03_DATA_OBJECT.Instance.GetMonsterName(enemyActor.MonsterInfo.mIndex), getMonsterNameColor(enemyActor.MonsterInfo));
				setLvLabel(true, S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyActor.MonsterInfo.mIndex), getMonsterNameColor(enemyActor.MonsterInfo));
			}
			
			setHpLabel(true, enemyActor.MonsterInfo.mLifeInfo[1], enemyActor.MonsterInfo.mLifeInfo[0], getMonsterNameColor(enemyActor.MonsterInfo));
			// Recorded after the refresh so that the next hit on this actor skips the rebuild.
			currTargetObjectIndex = enemyActor.ObjectIndex;
			currTargetObjectUniqId = enemyActor.UniqueNumber;
			
			setActive(true);
		}
	}
	
	/// <summary>
	/// 타겟정보 업데이트 (피적중)
	/// </summary>
	/// <param name="playerActor">Player actor.</param>
	private void setActive_TargetPlayerActorInfo(PlayerActor playerActor, int dmg)
	{
		activeType = 2;
		
		// Same rule as the enemy path: a hit that would bring stored HP to 0 or below resets the
		// panel.
		if (playerActor.AvatarInfo.mLifeInfo[1] - dmg <= 0)
		{
			Reset();
		}
		else
		{
			if (currTargetObjectIndex != playerActor.ObjectIndex)
			{
				// Type 1 shows the tribe icon from mTribe[0]; name and level are set by the two
				// calls that follow.
				activeTargetInfo(1,
				                 playerActor.AvatarInfo.mLevel,
				                 playerActor.AvatarInfo.mAvatarName,
				                 playerActor.AvatarInfo.mTribe[0],
				                 playerActor.AvatarInfo.mOutlawState);
				
				setNameLabel(playerActor.AvatarInfo.mAvatarName, playerActor.AvatarInfo.mOutlawState == 0 ? Color.white : Color.red);
				// The level label is written but kept hidden for players, as in the pick path.
				setLvLabel(false, playerActor.AvatarInfo.mLevel, playerActor.AvatarInfo.mOutlawState == 0 ? Color.white : Color.red);
			}
			
			setHpLabel(false, playerActor.AvatarInfo.mLifeInfo[1], playerActor.AvatarInfo.mLifeInfo[0],
				playerActor.AvatarInfo.mOutlawState == 0 ? Color.white : Color.red);
			currTargetObjectIndex = playerActor.ObjectIndex;
			currTargetObjectUniqId = playerActor.UniqueNumber;
			
			setActive(true);
		}
	}
	
	/// <summary>
	/// Sets every widget for one pick type and then always shows the root panel, even in the
	/// default case, where labels are blank and black.
	/// </summary>
	private void activePICKActorInfo(int type, int lv, string name, int tribe, int outLawState, int guild = -1)
	{
		switch (type)
		{
		case 0:	//::NPC, 구조물
			setNameLabel(name, Color.white);
			setLvLabel(true, lv, Color.white);
			// NPC and monster picks start with a 1/1 placeholder; only the monster path then
			// overwrites it with real HP.
			setHpLabel(true, 1, 1, Color.white);
			setCurrTribeIcon(true, tribe, guild);
			setCurrTargetIcon(false);
			setActivePickingMenu(false);
			break;
		case 1:	//::몬스터
			setNameLabel(name, Color.white);
			setLvLabel(true, lv, Color.white);
			setHpLabel(true, 1, 1, Color.white);
			setCurrTribeIcon(false, tribe, guild);
			setCurrTargetIcon(true);
			setActivePickingMenu(false);
			break;
		case 2:	//::유저
			setNameLabel(name, outLawState == 0 ? Color.white : Color.red);
			setLvLabel(false, lv, outLawState == 0 ? Color.white : Color.red);
			setHpLabel(false, 1, 1, Color.white);
			setCurrTribeIcon(true, tribe, guild);
			setCurrTargetIcon(false);
			setActivePickingMenu(true);
			break;
		default:
			setNameLabel(string.Empty, Color.black);
			setLvLabel(false, 0, Color.black);
			setHpLabel(false, 0, 0, Color.black);
			setCurrTribeIcon(false, 0, 0);
			setCurrTargetIcon(false);
			setActivePickingMenu(false);
			break;
		}
		
		setActive(true);
	}
	
	/// <summary>
	/// Switches only the icons: type 0 shows the target icon, any other type shows the tribe icon
	/// for tribe. Name, level, outlaw state and guild are not read here.
	/// </summary>
	private void activeTargetInfo(int type, int lv, string name, int tribe, int outLawState, int guild = -1)
	{
		if (type == 0)
		{
			setCurrTribeIcon(false, -1, -1);
			setCurrTargetIcon(true);
		}
		else
		{
			setCurrTribeIcon(true, tribe, -1);
			setCurrTargetIcon(false);
		}
	}
	
	/// <summary>
	/// Curr 대상 문파Icon Setter
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	/// <param name="tribe">Tribe.</param>
	private void setCurrTribeIcon(bool isActive, int tribe, int guild = -1)
	{
		if (null != CurrActorTriveIcon)
		{
			// The sprite is replaced only when guild is 0 or below (the default is -1). With a
			// positive guild the current sprite stays, but visibility is still applied.
			if (guild <= 0)
			{
				setTribeSpr(tribe);
			}
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrActorTriveIcon.gameObject);
		}
	}
	
	/// <summary>
	/// Curr 대상 과녁Icon Setter
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setCurrTargetIcon(bool isActive)
	{
		if (null != CurrTargetIcon)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrTargetIcon.gameObject);
		}
	}

	/// <summary>
	/// Tribe Sprite Setter
	/// </summary>
	/// <param name="tribe">Tribe.</param>
	private void setTribeSpr(int tribe)
	{
		string spriteName = string.Empty;
		
		// Tribes 0, 1, 2 and any value not listed, including -1, share one sprite; 3 and 4 each
		// have their own.
		switch(tribe)
		{
		case 0:
		case 1:
		case 2:
			spriteName = "UI_MARK_JUNGPA_204X242";
			break;
			
		case 3:
			spriteName = "UI_MARK_SAPA_204X242";
			break;
			
		case 4:
			spriteName = "UI_MARK_MAGYO_204X242";
			break;
			
		default:
			spriteName = "UI_MARK_JUNGPA_204X242";
			break;
		}
		
		if (null != CurrActorTriveIcon)
		{
			CurrActorTriveIcon.spriteName = spriteName;
		}
	}
	
	/// <summary>
	/// Name Label setter
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="col">Col.</param>
	private void setNameLabel(string name, Color col)
	{
		if (null != LBName)
		{
			UtilitySetting.SET_LABEL(LBName, name, col);
		}
	}
	
	/// <summary>
	/// Lv Label Setter
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	/// <param name="lv">Lv.</param>
	/// <param name="col">Col.</param>
	private void setLvLabel(bool isActive, int lv, Color col)
	{
		if (null != LBLv)
		{
			// The text is written even when the label is about to be hidden, so it holds the
			// latest level.
			UtilitySetting.SET_LABEL(LBLv, string.Format("Lv.{0}", lv), col);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, LBLv.gameObject);
		}
	}
	
	/// <summary>
	/// HP Label Setter
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	/// <param name="currHP">Curr HP.</param>
	/// <param name="maxHP">Max HP.</param>
	/// <param name="col">Col.</param>
	private void setHpLabel(bool isActive, int currHP, int maxHP, Color col)
	{
		if (null != ProgressHP)
		{
			// A maximum of 0 or less hides the bar and returns at once, so LBHP is not touched and
			// keeps its earlier text and visibility; reset's 0/0 call takes this path whenever
			// ProgressHP is assigned.
			if (maxHP <= 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ProgressHP.gameObject);
				return;
			}
			else
			{
				// The cast to float avoids integer division; 30 of 120 gives 0.25 where integer
				// division would give 0.
				ProgressHP.value = (currHP * 1.0f) / (maxHP * 1.0f);
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ProgressHP.gameObject);
			}
		}
		
		if (null != LBHP)
		{
			// Reached with any maxHP when ProgressHP is unassigned, so the text can read "0/0".
			UtilitySetting.SET_LABEL(LBHP, string.Format("{0}/{1}", currHP, maxHP), col);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, LBHP.gameObject);
		}
	}

	/// <summary>
	/// 몬스터가 현재 유저에 대하여 어느정도의 레벨차이를 발생시키는지 색상으로 표현
	/// </summary>
	/// <returns>The monster name color.</returns>
	/// <param name="monsterInfo">Monster info.</param>
	private Color getMonsterNameColor(G_OBJECT_FOR_MONSTER monsterInfo)
	{	
		// Level of the current avatar, read from the global avatar list at CURR_AVATAR_INDEX.
		int currAvatarLevel = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel;
		int diffVal = -1;
		
		// Each of the three level bands (146 and up, 113 and up, below 113) computes the monster
		// level minus the avatar level and uses the same thresholds.
		if (currAvatarLevel - 146 >= 0)
		{
			diffVal = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - currAvatarLevel;

			// Example with avatar level 20: a level 27 monster gives +7 and red, 24 gives +4 and
			// yellow, 16 gives -4 and white, and 10 gives -10 and gray.
			if (diffVal > 5)
			{
				return UnityEngine.Color.red;
			}
			else if (diffVal <= 5 && 0 < diffVal)
			{
				return UnityEngine.Color.yellow;
			}
			else if (diffVal <= 0 && diffVal >= -5)
			{
				return UnityEngine.Color.white;
			}
			else
			{
				return UnityEngine.Color.gray;
			}
		}
		else if (currAvatarLevel - 113 >= 0)
		{
			diffVal = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - currAvatarLevel;

			if (diffVal > 5)
			{
				return UnityEngine.Color.red;
			}
			else if (diffVal <= 5 && 0 < diffVal)
			{
				return UnityEngine.Color.yellow;
			}
			else if (diffVal <= 0 && diffVal >= -5)
			{
				return UnityEngine.Color.white;
			}
			else
			{
				return UnityEngine.Color.gray;
			}
		}
		else
		{
			diffVal = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - currAvatarLevel;

			if (diffVal > 5)
			{
				return UnityEngine.Color.red;
			}
			else if (diffVal <= 5 && 0 < diffVal)
			{
				return UnityEngine.Color.yellow;
			}
			else if (diffVal <= 0 && diffVal >= -5)
			{
				return UnityEngine.Color.white;
			}
			else
			{
				return UnityEngine.Color.gray;
			}
		}
	}
	
	/// <summary>
	/// Obj On/Off
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActive(bool isActive)
	{
		if (null != Obj_Hp)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, Obj_Hp);
		}
	}
	
	/// <summary>
	/// Reset
	/// </summary>
	private void reset()
	{
		// Clears all target state first, so the next hit update always rebuilds name, level and
		// icons.
		activeType = -1;
		currTargetObjectIndex = -1;
		currTargetObjectUniqId = -1;
		currActiveTargetPos = new Vector3(0,0,0);
		isActiveByQuestPurpose = false;
		
		setNameLabel(string.Empty, Color.black);
		setLvLabel(false, 0, Color.black);
		// With maxHP 0 this returns early in setHpLabel whenever ProgressHP is assigned, leaving
		// the HP text as it was.
		setHpLabel(false, 0, 0, Color.black);
		setCurrTribeIcon(false, 0, 0);
		setCurrTargetIcon(false);
		setActivePickingMenu(false);

		// Hiding the root last makes GetIsActive return false after any reset.
		setActive(false);
	}
}
