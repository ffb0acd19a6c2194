/*
 * Builds small fixed-layout request packets and writes them to the shared mSocket, covering
 * skills, hotkeys, option values, item moves between inventory, equipment, trade, shop and world,
 * shop and world info requests, and item upgrades. Every method follows the same path: it returns
 * false if there is no socket or a reply is still pending, optionally shows the server loading
 * indicator, packs a PACKET_SORT id followed by int arguments as 4-byte values, and loops over
 * Socket.Send until every byte is written. A successful send sets mWaitForItemPacket, so any later
 * call here returns false until that flag is cleared. A send exception sets mNetworkErrorState,
 * calls Close and returns false. The two equipment moves also check and set mWaitForActionPacket.
 */
using UnityEngine;

using System;
using System.Net.Sockets;

public partial class S02_NETWORK_OBJECT : MonoBehaviour {

	/// <summary>
	/// Asks the server to spend skill points by sending a 12-byte packet: packet id, tSkillPoint,
	/// then tSkillNumber. True only means the bytes were handed to the socket; the result comes
	/// later, and mWaitForItemPacket stays set until then.
	/// </summary>
	public bool T_USE_SKILL_POINT( int tSkillPoint, int tSkillNumber )
	{
		// A null socket means there is no connection, so the method returns false before it
		// touches the UI or any flag.
		if( null == 	mSocket 	) { return false; }
		// Either pending flag refuses the call, and this early return changes no state and shows
		// no loading indicator, so the caller can simply try again later.
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		// The loading indicator is shown before anything is sent; the null check lets the request
		// go out even when no UIController instance exists.
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		// The initial array is discarded because each BitConverter.GetBytes call replaces
		// tByteSet; every value copied is a 4-byte int.
		byte[]		tByteSet = new byte[ 4 ];
		// tByteCountForSend is both the next write offset and, at the end, the packet length,
		// which must equal tBuffer's size (12 here).
		int 		tByteCountForSend	= 0;	

		// Bytes 0 to 3 carry the PACKET_SORT value as an int in the machine's byte order, which
		// puts the lowest byte first on little-endian hosts.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_USE_SKILL_POINT );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// Bytes 4 to 7 hold tSkillPoint as passed; no range check is made on this side.
		tByteSet = BitConverter.GetBytes( (int) tSkillPoint );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// Bytes 8 to 11 hold tSkillNumber, which brings the count to 12 and fills the buffer
		// exactly.
		tByteSet = BitConverter.GetBytes( (int) tSkillNumber );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		// tSAVE_POINT is the offset of the first unsent byte; tSAVE_POINT plus tREMAIN_BYTE always
		// equals the packet length.
		int tSAVE_POINT		= 0;
		
		// Socket.Send can accept fewer bytes than requested, so the loop sends the rest. For
		// example, if the first call takes 8 of 12 bytes, tREMAIN_BYTE becomes 4 and tSAVE_POINT
		// becomes 8, and the next call sends bytes 8 to 11.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				// Flag value 0 is SocketFlags.None; the return value is the number of bytes the
				// socket accepted in this pass.
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				// A send exception leaves the packet possibly half written, so the connection is
				// marked failed and closed, and the method returns false without setting the wait
				// flag.
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// This is set only after the whole packet has gone out, and it blocks every request in
		// this file until the flag is cleared.
		return true; 	
	}

	/// <summary>
	/// Sends an 8-byte packet holding the packet id and tOutlawState. Unlike the skill-point
	/// request it does not show the loading indicator, but it still sets mWaitForItemPacket on
	/// success.
	/// </summary>
	public bool T_OUTLAW_STATE( int tOutlawState )
	{
		// The same three guards apply as in the other requests; a false return here has no side
		// effects.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 8 ];
		// The buffer holds 4 bytes per int: one packet id plus one argument gives 8.
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_OUTLAW_STATE );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// Bytes 4 to 7 carry tOutlawState unchanged; no set of allowed values is enforced here.
		tByteSet = BitConverter.GetBytes( (int) tOutlawState );						System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// This is the same partial-send loop; for 8 bytes, one Send call that accepts all 8 ends
		// it after a single pass.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				// On a failed send the connection is marked failed and closed before returning
				// false.
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// After this true return, requests gated on mWaitForItemPacket return false until the flag
		// is cleared.
		return true; 	
	}


	// 자동 회복 비율 설정
	public bool T_AUTO_RECOVERY_RATIO( int tAutoRecoveryLifeRatio, int tAutoRecoveryManaRatio )
	{
		// Sends the automatic life and mana recovery ratios as a 12-byte packet (id, life ratio,
		// mana ratio) and shows the loading indicator first.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }

		// The indicator is raised only after all three guards pass, so a refused call leaves the
		// UI as it was.
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}

		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The packet id goes first, as in every request here, so the receiver can tell which
		// layout follows.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_AUTO_RECOVERY_RATIO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// The field order sets the layout: the life ratio goes in bytes 4 to 7 and the mana ratio
		// in bytes 8 to 11.
		tByteSet = BitConverter.GetBytes( (int) tAutoRecoveryLifeRatio );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tAutoRecoveryManaRatio );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// Offset and remaining count move together, so a short write resumes exactly where the
		// socket stopped.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				// mNetworkErrorState is set before Close so the failure stays recorded once the
				// connection is closed.
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Success means all 12 bytes were accepted, not that the server applied the ratios.
		return true; 	
	}

	// hotkey에 등록된 아이템을 사용
	public bool T_USE_ITEM_HOTKEY( int tItemHotkeySort )
	{
		// Sends an 8-byte packet (id, tItemHotkeySort) asking to use the item in a hotkey slot; no
		// loading indicator is shown for this request.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 8 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_USE_ITEM_HOTKEY );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// The slot selector goes in bytes 4 to 7; the item itself is not sent, only which hotkey
		// slot to use.
		tByteSet = BitConverter.GetBytes( (int) tItemHotkeySort );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				// Each pass sends from tSAVE_POINT for tREMAIN_BYTE bytes, so no byte is ever sent
				// twice.
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				// Returning false here also skips setting mWaitForItemPacket, so the flag stays as
				// it was before the call.
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// A true return leaves mWaitForItemPacket set, so a quick second hotkey press returns
		// false instead of sending a second packet.
		return true; 	
	}

	// hotkey에 아이템 등록
	public bool T_SET_ITEM_HOTKEY( int tItemHotkeySort, int tItemIndex )
	{
		// Binds an inventory item to a hotkey slot by sending a 12-byte packet: id,
		// tItemHotkeySort, then tItemIndex.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		// The loading indicator is shown while the binding is sent.
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_SET_ITEM_HOTKEY );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// The slot selector comes before the item index; T_SET_SKILL_HOTKEY uses the same
		// two-field shape with a different packet id.
		tByteSet = BitConverter.GetBytes( (int) tItemHotkeySort );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tItemIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;


		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// For a 12-byte packet the loop can run at most 12 passes, and runs fewer whenever Send
		// accepts several bytes at once.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				// Any exception from Send, not only socket errors, takes this path.
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// The flag set here is the same one that blocks item use, so binding and using cannot
		// overlap.
		return true; 	
	}

	// hotkey에 스킬 등록
	public bool T_SET_SKILL_HOTKEY( int tSkillHotkeySort, int tSkillIndex )
	{
		// Binds a skill to a hotkey slot by sending a 12-byte packet: id, tSkillHotkeySort, then
		// tSkillIndex.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// Only the packet id tells this binding apart from the item binding, since both carry two
		// ints after it.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_SET_SKILL_HOTKEY );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tSkillHotkeySort );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// The skill index ends the packet at byte 11, which brings tByteCountForSend to 12.
		tByteSet = BitConverter.GetBytes( (int) tSkillIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// The send loop is the same as in the other requests; the packet is complete before the
		// first Send call.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Even a skill binding sets mWaitForItemPacket, so item requests are blocked until it is
		// cleared.
		return true; 	
	}

	// 커뮤니티 옵션 설정
	public bool T_SET_COMMUNITY_OPTION_INFO( int tIndex, int tValue )
	{
		// Sends a generic index/value pair for a community option as a 12-byte packet. The meaning
		// of tIndex is not checked on this side.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The packet id selects the community option table; the next two fields are tIndex and
		// then tValue.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_SET_COMMUNITY_OPTION_INFO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tIndex );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// tValue fills bytes 8 to 11; changing a single option costs one full request.
		tByteSet = BitConverter.GetBytes( (int) tValue );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// Because mWaitForItemPacket is set afterwards, setting several options in a row needs the
		// flag cleared between calls, or later calls return false.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// A true return means the pair was written to the socket.
		return true; 	
	}

	// 자동 사냥 옵션 설정
	public bool T_SET_AUTO_HUNT_INFO( int tIndex, int tValue )
	{
		// Sends an automatic-hunt option as an index/value pair in a 12-byte packet, laid out the
		// same way as the community option request.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// Only this packet id tells the request apart from T_SET_COMMUNITY_OPTION_INFO.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_SET_AUTO_HUNT_INFO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tIndex );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// Bytes 8 to 11 carry tValue; the receiver reads it with the preceding tIndex.
		tByteSet = BitConverter.GetBytes( (int) tValue );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// The loop ends when tREMAIN_BYTE reaches 0, with tSAVE_POINT then equal to 12.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Success sets the item wait flag like every other request here.
		return true; 	
	}

	// 소비 아이템 사용
	public bool T_USE_INVENTORY_ITEM( int tInventoryInfoIndex )
	{
		// Asks to use a consumable in the given inventory slot by sending an 8-byte packet: id and
		// tInventoryInfoIndex.
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }

		//-----------------------------------------------------------	
		byte[]		tBuffer  	  = new byte[ 8 ];
		byte[]		tByteSet 	  = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_USE_INVENTORY_ITEM );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// Bytes 4 to 7 hold the inventory slot index, not an item id.
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The indicator is raised after packing rather than before, which is still before any byte
		// is sent, so the UI behaves as in the other requests.
		if( null != UIController.Instance 		) {
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// An 8-byte packet normally goes out in one pass; the loop covers the case where it does
		// not.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );			
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
			
		// True only after the whole packet was sent and the wait flag was set.
		return true; 	
	}


	/// <summary>
	/// Moves a quantity from an inventory slot into the world by sending a 12-byte packet: id,
	/// tInventoryInfoIndex, then tDuplication.
	/// </summary>
	public bool T_INVENTORY_TO_WORLD( int tInventoryInfoIndex, int tDuplication )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_INVENTORY_TO_WORLD );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The slot index comes before the count, the same order used by T_INVENTORY_TO_SHOP.
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tDuplication );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;


		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// The send loop is identical to the other requests; a partial write resumes at
		// tSAVE_POINT.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// The loading indicator shown earlier is not reset by this method on success.
		return true; 	
	}

	/// <summary>
	/// Moves an inventory item into an equipment slot by sending a 12-byte packet: id, inventory
	/// index, then equip index. It also waits on and sets mWaitForActionPacket.
	/// </summary>
	public bool T_INVENTORY_TO_EQUIP( int tInventoryInfoIndex, int tEquipInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		// Of the methods in this file, only this one and T_EQUIP_TO_INVENTORY also refuse to run
		// while mWaitForActionPacket is set.
		if( true == 	mWaitForActionPacket	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_INVENTORY_TO_EQUIP );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The inventory slot is written before the equipment slot; the reverse move swaps this
		// order.
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tEquipInfoIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		// Both flags are set, so this success blocks item requests and also anything else gated on
		// mWaitForActionPacket.
		mWaitForActionPacket= true;
		return true; 	
	}

	/// <summary>
	/// Moves an equipped item back to an inventory slot by sending a 12-byte packet: id, equip
	/// index, then inventory index. It checks and sets both wait flags.
	/// </summary>
	public bool T_EQUIP_TO_INVENTORY( int tEquipInfoIndex, int tInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		// This guard also stops an unequip from starting while an equip is still pending, because
		// T_INVENTORY_TO_EQUIP sets the same flag.
		if( true == 	mWaitForActionPacket	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_EQUIP_TO_INVENTORY );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// Here the equipment slot comes first, the mirror of T_INVENTORY_TO_EQUIP's layout.
		tByteSet = BitConverter.GetBytes( (int) tEquipInfoIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Both flags are set only after the full send, just as in the equip request.
		mWaitForActionPacket= true;
		return true; 	
	}

	/// <summary>
	/// Puts part or all of an inventory stack into a trade slot by sending a 16-byte packet: id,
	/// inventory index, count, then trade index.
	/// </summary>
	public bool T_INVENTORY_TO_TRADE( int tInventoryInfoIndex, int tDuplication, int tTradeInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 16 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// Four ints at 4 bytes each give the 16-byte buffer.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_INVENTORY_TO_TRADE_ITEM );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// tDuplication sits between the two slot indices, in bytes 8 to 11.
		tByteSet = BitConverter.GetBytes( (int) tDuplication );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tTradeInfoIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;


		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// For example, if Send accepts 10 bytes, the second pass sends the remaining 6 starting at
		// offset 10.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Trade moves share the item wait flag with every other request here.
		return true; 	
	}

	/// <summary>
	/// Returns items from a trade slot to inventory by sending a 16-byte packet: id, trade index,
	/// count, then inventory index. This is the reverse of T_INVENTORY_TO_TRADE's field order.
	/// </summary>
	public bool T_TRADE_TO_INVENTORY( int tTradeInfoIndex, int tDuplication, int tInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 16 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_TRADE_ITEM_TO_INVENTORY );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The trade slot is written first, the mirror of the inventory-to-trade layout.
		tByteSet = BitConverter.GetBytes( (int) tTradeInfoIndex );								System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tDuplication );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// The loop only stops on full delivery or an exception.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// The request is only on its way when this returns; no local inventory state is changed
		// here.
		return true; 	
	}

	/// <summary>
	/// Sells from an inventory slot to the shop by sending a 12-byte packet: id, inventory index,
	/// count.
	/// </summary>
	public bool T_INVENTORY_TO_SHOP( int tInventoryInfoIndex, int tDuplication )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}

		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 12 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The packet id alone separates this request from T_INVENTORY_TO_WORLD, which has the same
		// field layout.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_INVENTORY_TO_SHOP_ITEM );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The slot index and count are sent as given, with no check against the stack size on this
		// side.
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tDuplication );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// True means the request was fully written to the socket.
		return true; 	
	}

	/// <summary>
	/// Buys from the shop into an inventory slot by sending a 16-byte packet: id, shop item index,
	/// count, then target inventory index.
	/// </summary>
	public bool T_SHOP_TO_INVENTORY( int tItemIndex, int tDuplication, int tInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}

		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 16 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_SHOP_ITEM_TO_INVENTORY );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		// The first field is tItemIndex, an item identifier, rather than an inventory slot as in
		// the other moves.
		tByteSet = BitConverter.GetBytes( (int) tItemIndex );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tDuplication );									System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tInventoryInfoIndex );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;

		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// This loop behaves the same as in the sell request.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// The item wait flag blocks a second purchase until it is cleared.
		return true; 	
	}

	/// <summary>
	/// Requests shop gold info with a 4-byte packet holding only the packet id; no loading
	/// indicator is shown.
	/// </summary>
	public bool T_DEMAND_SHOP_GOLD_INFO()
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 4 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// With no arguments, tByteCountForSend ends at 4 and the buffer is just the header.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_DEMAND_SHOP_GOLD_INFO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// A 4-byte write usually completes in one Send pass.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// Even this info request sets mWaitForItemPacket, so item actions are refused until its
		// reply clears the flag.
		return true; 	
	}

	/// <summary>
	/// Requests shop silver info with a 4-byte header-only packet, like T_DEMAND_SHOP_GOLD_INFO,
	/// but this one does show the loading indicator.
	/// </summary>
	public bool T_DEMAND_SHOP_SILVER_INFO()
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }

		// This indicator call is the only behavioral difference from the gold info request apart
		// from the packet id.
		if( null != UIController.Instance 		)
		{
			UIController.Instance.SetActiveServerLoadingSequence( true );
		}

		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 4 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The header is the entire packet.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_DEMAND_SHOP_SILVER_INFO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket = true;
		// As with the gold info request, success sets the item wait flag.
		return true; 	
	}
	
	/// <summary>
	/// Requests world info with a 4-byte header-only packet and no loading indicator.
	/// </summary>
	public bool T_DEMAND_WORLD_INFO()
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
		
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 4 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// Only the packet id is sent, so the receiver needs nothing more to identify the request.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_DEMAND_WORLD_INFO );	System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		
		// Returns true after the flag is set, blocking item requests until a reply clears it.
		return true; 	
	}

	/// <summary>
	/// Sends an item improve request as a 20-byte packet: id, then target equip index, target
	/// inventory index, stone inventory index and support inventory index.
	/// </summary>
	public bool T_ITEM_IMPROVE( int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex, int tSupportInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 20 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The packet id alone tells improve, level-up and melt apart, because all three share the
		// same four-field layout.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_ITEM_IMPROVE );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		// The equip and inventory indices both describe the target item; the stone and support
		// slots follow in bytes 12 to 19.
		tByteSet = BitConverter.GetBytes( (int) tObjectEquipInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tObjectInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tStoneInventoryInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tSupportInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// For example, if the first pass accepts 16 bytes, the second sends bytes 16 to 19.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		// No loading indicator is shown for upgrade requests, but success still sets the item wait
		// flag.
		return true; 	
	}

	/// <summary>
	/// Sends an item level-up request using the same 20-byte layout as T_ITEM_IMPROVE.
	/// </summary>
	public bool T_ITEM_LEVEL_UP( int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex, int tSupportInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 20 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// Only this packet id differs from the improve request.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_ITEM_LEVEL_UP ); 		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
	
		tByteSet = BitConverter.GetBytes( (int) tObjectEquipInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tObjectInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tStoneInventoryInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tSupportInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		// True means the whole packet was sent; the upgrade result arrives separately.
		return true; 	
	}

	/// <summary>
	/// Sends an item melt request using the same 20-byte, four-index layout as T_ITEM_IMPROVE.
	/// </summary>
	public bool T_ITEM_MELT( int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex, int tSupportInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }
	
		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 20 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		// The melt packet id comes first, followed by the same field order as the other upgrades.
		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_ITEM_MELT );			System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;		
	
		tByteSet = BitConverter.GetBytes( (int) tObjectEquipInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tObjectInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tStoneInventoryInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tSupportInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		// On success, other requests are blocked by mWaitForItemPacket until it is cleared.
		return true; 	
	}

	/// <summary>
	/// Sends an item socket request as a 24-byte packet: id, tOperationSort, then the same four
	/// indices used by the other upgrade requests.
	/// </summary>
	public bool T_ITEM_SOCKET( int tOperationSort, int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex, int tSupportInventoryInfoIndex )
	{
		if( null == 	mSocket 	) { return false; }
		if( true == 	mWaitForPacketResult	) { return false; }
		if( true == 	mWaitForItemPacket	) { return false; }

		//-----------------------------------------------------------	
		byte[]		tBuffer  = new byte[ 24 ];
		byte[]		tByteSet = new byte[ 4 ];
		int 		tByteCountForSend	= 0;	

		tByteSet = BitConverter.GetBytes( (int) PACKET_SORT.PACKET_CS_ITEM_SOCKET );		System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// tOperationSort comes directly after the header, so the four indices shift to bytes 8 to
		// 23.
		tByteSet = BitConverter.GetBytes( (int) tOperationSort );							System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		// Each field written adds 4 to tByteCountForSend, reaching 24 after the support index,
		// which matches the buffer size.
		tByteSet = BitConverter.GetBytes( (int) tObjectEquipInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tObjectInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tStoneInventoryInfoIndex );					System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		tByteSet = BitConverter.GetBytes( (int) tSupportInventoryInfoIndex );				System.Array.Copy( tByteSet, 0, tBuffer, tByteCountForSend, 4 );	tByteCountForSend += 4;
		
		//////////////////////////////////////////////////////////////////////////

		int tREMAIN_BYTE 	= tByteCountForSend;
		int tSAVE_POINT		= 0;
		
		// The partial-send loop is the same as above; it covers all 24 bytes before the flag is
		// set.
		while( tREMAIN_BYTE > 0 )
		{
			int		tSEND_BYTE;
			try
			{
				tSEND_BYTE = mSocket.Send( tBuffer, tSAVE_POINT, tREMAIN_BYTE, 0 );
			}
			catch( Exception e ) 
			{	
				e.ToString();				
				mNetworkErrorState	= true;
				Close();
				return false;
			}
			tREMAIN_BYTE -= tSEND_BYTE;
			tSAVE_POINT  += tSEND_BYTE;
		}
		//-----------------------------------------------------------	
		mWaitForItemPacket 	= true;
		// This request sets the shared item wait flag like the others and shows no loading
		// indicator.
		return true; 	
	}
}
