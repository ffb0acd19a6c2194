/*
 * Handles server replies and notices for the community, friend and party features. Six small
 * callbacks set the network-occupied flag and forward a fixed code pair to T_COMMUNITY. Each R_
 * handler reads fields at fixed offsets from mRecvBuffer_1, starting at byte 8, so that buffer
 * must already hold the current packet when a handler runs. Friend handlers update the current
 * avatar's mFriendInfo names and the UIFriend page. The party handler fills
 * mG_PARTY_INFO_FOR_PACKET, then copies its name onto a matching player slot. The party OK replies
 * clear mWaitForPacketResult.
 */
using UnityEngine;
using System;
using System.Text;


public partial class S02_NETWORK_OBJECT : MonoBehaviour 
{
	private static S02_NETWORK_OBJECT mInstance = null;

	#region [수신 함수 모음 - 네트워크 Callback]
    /// <summary>
    /// The six callbacks share one shape: the first T_COMMUNITY argument is 3 for the Pvp pair, 6
    /// for the Trade pair and 12 for the FriendRequest pair. The second is 1 in each Ok callback
    /// and 2 in each Cancel one, and the third is always 0.
    /// </summary>
    void onCallbackPvpResponseOk()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(3, 1, 0);
    }

    /// <summary>
    /// Same flag as the Ok reply, because a cancel also comes from a network command; only the
    /// second code differs (2 instead of 1).
    /// </summary>
    void onCallbackPvpResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(3, 2, 0);
    }

    void onCallbackTradeResponseOk()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(6, 1, 0);
    }

    void onCallbackTradeResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(6, 2, 0);
    }

    void onCallbackFriendRequestResponseOK()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(12, 1, 0);
    }

    void onCallbackFriendRequestResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;        // 네트워크 명령에 의한 점유 상태 확인
        T_COMMUNITY(12, 2, 0);
    }

    
	/// <summary>
	/// Friend list change. From offset 8 it reads operation, then friendIndex, then a 21-byte name
	/// at 16 and zone at 37. Two tribe ints follow at 41 and 45, level at 49, a 21-byte guild name
	/// at 53 and two more ints at 74 and 78, so 82 bytes are read. Operation 1 or 2 adds an entry,
	/// 3 or 4 removes one, 5 rewrites the stored name and updates the entry, and any other value
	/// does nothing.
	/// </summary>
	void R_FRIEND_INFO()
	{
		int		Get_Position ;
		// One 4-byte scratch buffer is refilled for every int field, so each value must be
		// converted before the next copy.
		byte[] 	Get_Four 		= new byte[4];
		// 21 bytes is the fixed width of each name field in these packets.
		byte[] 	Get_NickName	= new byte[21];
		
        // Every handler in this file starts reading at offset 8; bytes 0 to 7 are never read here.
        Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		// BitConverter reads in the machine's byte order, so the packet ints must be laid out in
		// that order.
		int	operation 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		int	friendIndex 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;		
		
		string 	friendName 	= string.Empty;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;
		
		// All 21 bytes are decoded with Encoding.Default, including any bytes after the name,
		// before GET_VALID_STRING gets the text.
		friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	zoneNumber 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	tribe0 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	tribe1 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;		
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	level 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		// Reuses the same 21-byte buffer; the earlier name was already decoded into friendName, so
		// overwriting it is harmless.
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;
		
		string	guildName 	= string.Empty;
		
		// Decoded the same way as the friend name, from the 21 bytes at offset 53.
		guildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;				

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	F_INT_010 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	F_INT_011 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
        
		// Any exception here ends the handler silently, including an out-of-range friendIndex or a
		// null UI lookup result.
		try
		{
			// GetComponent gives null when the found object has no UIFriends. The null checks
			// below then skip only the UI calls, so case 5 still writes the global friend slot.
			UIFriends	friendsPage 	= UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend").CurrSceneUIObj.GetComponent<UIFriends>() ;
			
			// Operation codes come in pairs that share one branch: 1 and 2 add, 3 and 4 remove.
			switch( operation )
			{
			case 1:
			case 2:
				tempFriendItemData friendItemData = new tempFriendItemData() ;
				// Entries built from this packet are always marked logged in, whatever the
				// operation.
				friendItemData.IsLogin		= true ;
				// friendIndex is used directly as an index into mFriendInfo. For 1 and 2 the stored
				// name is used, not the name read from the packet.
				friendItemData.Name			= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[friendIndex] ;
				friendItemData.Lv			= level ;
				friendItemData.GuildName	= guildName ;
				// Only the last two digits of the zone are kept: 1203 becomes 3 and 57 stays 57. A
				// negative zone stays negative in C#, so -105 gives -5.
				friendItemData.ZoneNumber	= zoneNumber % 100 ;
				friendItemData.Tribe[0]		= tribe0 ;
				friendItemData.Tribe[1]		= tribe1 ;
				
				if( null != friendsPage )
				{
					friendsPage.AddFriendData( friendItemData ) ; 
				}
				
				break ;            
			// Only the UI list changes here; the name stored in mFriendInfo[friendIndex] is left
			// as it is.
			case 3:
			case 4:
				if( null != friendsPage )
				{
					friendsPage.RemoveFriendData( friendIndex ) ;
				}
				
				break ;
			case 5:
				// The slot is written first so the item name read back two lines later is the
				// packet's friendName.
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[friendIndex] = friendName ;
				tempFriendItemData friendItemData2 = new tempFriendItemData() ;
				friendItemData2.IsLogin		= true ;
				friendItemData2.Name		= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[friendIndex] ;
				friendItemData2.Lv			= level ;
				friendItemData2.GuildName	= guildName ;
				friendItemData2.ZoneNumber	= zoneNumber % 100 ;
				friendItemData2.Tribe[0]	= tribe0 ;
				friendItemData2.Tribe[1]	= tribe1 ;
				
				if( null != friendsPage )
				{
					// Case 5 calls UpdateFriendList, while cases 1 and 2 call AddFriendData.
					friendsPage.UpdateFriendList( friendItemData2 ) ;
				}
				
				break ;
			default :
				break ;
			}//		switch( operation )
		}
		catch( Exception ex )
		{	
			// The exception text is built and dropped. Work done before the throw, such as the
			// case 5 slot write, is not undone.
			ex.ToString() ;
		}
	}
	
	/// <summary>
	/// Friend login notice: a 21-byte name at 8, then an int at 29. Every stored friend name
	/// equal to that name is marked logged in.
	/// </summary>
	void R_LOGIN_INFO()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		byte[] 	Get_NickName	= new byte[21];
		
        Get_Position = 8;
		
		string	friendName 	= string.Empty;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;

        friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
					
		int	zoneNumber 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;	
		
		try
		{
			UIFriends	friendsPage 	= UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend").CurrSceneUIObj.GetComponent<UIFriends>() ;
			
			// Matching is by exact name. An empty name matches no entry, and a null slot is
			// skipped.
			for( int i = 0 ; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo.Length ; ++i )
			{
                if (!string.IsNullOrEmpty(friendName) && string.Equals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[i], friendName))
				{
					tempFriendItemData friendItemData = new tempFriendItemData() ;
					friendItemData.IsLogin	= true ;
					friendItemData.Name		= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[i] ;
					// Only IsLogin, Name and ZoneNumber are set here; the other fields of the item
					// keep the defaults of tempFriendItemData.
					friendItemData.ZoneNumber	= zoneNumber % 100 ;
					
					if( null != friendsPage )
					{
						// If a name appears in more than one slot, UpdateFriendList runs once for
						// each matching slot.
						friendsPage.UpdateFriendList( friendItemData ) ;
					}
				}			
			}
		}
		catch( Exception ex )
		{	
			ex.ToString() ;
		}
	}
	
	/// <summary>
	/// Reads the same layout as R_LOGIN_INFO: a 21-byte name at offset 8 and a zone int at 29.
	/// </summary>
	void R_LOGOUT_INFO()
	{
        int Get_Position;
		byte[] 	Get_Four 		= new byte[4];
		byte[] 	Get_NickName	= new byte[21];
		
		Get_Position = 8;
		
		string	friendName 	= string.Empty;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;
		
		friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	zoneNumber 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;			
	}
	
	/// <summary>
	/// Two ints at offsets 8 and 12 become the current avatar's party and guild gather times, in
	/// that order. They are stored as received, with no range check.
	/// </summary>
	void R_GATHER_TIME_INFO()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	partyGatherTime 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	guildGatherTime 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyGatherTime = partyGatherTime ;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildGatherTime = guildGatherTime ;
	}
	
	/// <summary>
	/// Party change for one player. It reads objectIndex at 8, uniqueNumber at 12 and action at 16,
	/// then party data from 20. Actions 1, 2, 5, 6, 7 and 9 copy the parsed party name onto the
	/// matching player, and 8 and 10 clear it. Actions 3 and 4, and any other value, change
	/// nothing.
	/// </summary>
	void R_OBJECT_PARTY_INFO()
	{
		int		Get_Position ;
		int		Object_Index = 0 ;
		
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	objectIndex 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	uniqueNumber 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	action 	= BitConverter.ToInt32(Get_Four, 0);			
		Get_Position += 4 ;
		
		// PACKET_TO_G_PARTY_INFO parses from offset 20 into mG_PARTY_INFO_FOR_PACKET and returns
		// the next offset. It runs before the action test, so the party block is parsed for every
		// action, including those that never use it.
		Get_Position = PACKET_TO_G_PARTY_INFO( Get_Position ) ;
		
		if( 1 == action )
		{
			// Linear scan of the 300 player slots. A match needs both objectIndex and
			// uniqueNumber; a single equal id is not enough.
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				// Slots whose mValidState is false are skipped without comparing ids.
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			// If no slot matched, the loop leaves Object_Index at 300 and this test skips every
			// update.
			if( Object_Index < 300 )
			{
				// Only a match in slot 0 also updates the current avatar's mPartyName and the
				// global mG_PARTY_INFO, which Assign takes from the parsed packet copy.
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 2 == action )
		{
			// Same lookup and the same copy of the parsed party as action 1.
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 3 == action )
		{

		}
		else if( 4 == action )
		{
			
		}
		else if( 5 == action )
		{
			// Actions 5, 6 and 7 repeat the action 1 lookup and copy unchanged.
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 6 == action )
		{
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 7 == action )
		{
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 8 == action )
		{
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					// Actions 8 and 10 clear instead of copy. For slot 0 only the name field of
					// mG_PARTY_INFO is emptied, and its other fields keep their values.
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = string.Empty ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName = string.Empty ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= string.Empty ;
			}
		}
		else if( 9 == action )
		{
			// Action 9 again copies the parsed party name, like action 1.
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = mG_PARTY_INFO_FOR_PACKET.mPartyName ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign( mG_PARTY_INFO_FOR_PACKET ) ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= mG_PARTY_INFO_FOR_PACKET.mPartyName ;
			}
		}
		else if( 10 == action )
		{
			// Action 10 clears the name exactly as action 8 does.
			for( Object_Index = 0 ; Object_Index < 300 ; ++Object_Index )
			{
				if( false == InGameManager.Instance.Players[Object_Index].mValidState )
				{
					continue;
				}
				if(( InGameManager.Instance.Players[Object_Index].ObjectIndex == objectIndex ) && ( InGameManager.Instance.Players[Object_Index].UniqueNumber == uniqueNumber ))
				{
					break ;
				}
			}
			
			if( Object_Index < 300 )
			{
				if( Object_Index == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName = string.Empty ;
					S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName = string.Empty ;
				}
				InGameManager.Instance.Players[Object_Index].AvatarInfo.mPartyName	= string.Empty ;
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Reads two 21-byte strings at offsets 8 and 29, then four ints at 50, 54, 58 and 62. Three
	/// floats follow at 66, 70 and 74, ending at offset 78.
	/// </summary>
	void R_PARTY_MEMBER_INFO()
	{
		int		Get_Position ;

		byte[] 	Get_Four 		= new byte[4];
		byte[] 	Get_NickName	= new byte[21];
		
        Get_Position = 8;
		
		string	F_STR_000 	= string.Empty;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;
		
		F_STR_000 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;
		
		string	F_STR_010 	= string.Empty;
		
		// The name buffer is refilled for the second string; the first was already decoded into
		// F_STR_000.
		Array.Copy( mRecvBuffer_1, Get_Position, Get_NickName, 0, 21 ) ;
		
		F_STR_010 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(Get_NickName, 0, Get_NickName.Length));
		
		Get_Position += 21 ;		

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	F_INT_020 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	F_INT_021 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	F_INT_022 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;		
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	F_INT_023 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;		

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		// ToSingle reads the four bytes as an IEEE 754 float in the machine's byte order.
		float	F_FLOAT_020 	= BitConverter.ToSingle(Get_Four, 0);
		Get_Position += 4 ;		

		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		float	F_FLOAT_021 	= BitConverter.ToSingle(Get_Four, 0);
		Get_Position += 4 ;	
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		float	F_FLOAT_022 	= BitConverter.ToSingle(Get_Four, 0);		
		Get_Position += 4 ;		
	}

	/// <summary>
	/// Each party OK handler from here on reads one int result at offset 8 and then clears
	/// mWaitForPacketResult.
	/// </summary>
	void R_PARTY_CREATE_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		// The flag is cleared for every result value, so a failure code ends the wait just as a
		// success does.
		mWaitForPacketResult = false ;
	}
	
	/// <summary>
	/// Same single-int layout and flag clear as the create reply.
	/// </summary>
	void R_PARTY_OPTION_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	void R_PARTY_GATHER_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	/// <summary>
	/// Same layout as the other OK replies: one int at offset 8, then the wait flag is cleared.
	/// </summary>
	void R_PARTY_SEARCH_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;

		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	void R_PARTY_ENTER_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	void R_PARTY_MEMBER_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
		
		mWaitForPacketResult = false ;
	}
	
	/// <summary>
	/// Leaving clears the wait flag here, but party names change only through R_OBJECT_PARTY_INFO.
	/// </summary>
	void R_PARTY_LEAVE_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];

        Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	void R_PARTY_BANISH_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	void R_PARTY_SUMMON_OK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;

		mWaitForPacketResult = false ;
	}
	
	/// <summary>
	/// Reads the same single int at offset 8 as the OK replies, but leaves mWaitForPacketResult
	/// unchanged.
	/// </summary>
	void R_PARTY_SUMMON_ASK()
	{
		int		Get_Position ;
		byte[] 	Get_Four 		= new byte[4];
		
		Get_Position = 8;
		
		Array.Copy( mRecvBuffer_1, Get_Position, Get_Four, 0, 4 ) ;
		
		int	result 	= BitConverter.ToInt32(Get_Four, 0);
		Get_Position += 4 ;
	}
	#endregion	// ----------
}
