/*
 * Unpacks one fixed-layout avatar record from the receive buffer mRecvBuffer_1 into one slot of
 * mG_AVATAR_INFO_FOR_PACKET. A single method moves a byte cursor forward through the record. For
 * each field it copies the bytes into a small scratch array, converts them and stores the result,
 * so fields must be read in exactly the order and widths shown. Text fields are fixed-width byte
 * runs decoded with Encoding.Default and passed through
 * S04_UTILITY_OBJECT.Instance.GET_VALID_STRING; numeric fields are 4-byte values decoded with
 * BitConverter. The method returns the cursor just past the record, so a caller can parse several
 * records laid end to end in the same buffer.
 */
using System;
using System.Text;

using System.Security.Cryptography;


using System.Net.Sockets;


using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Reads the record starting at tRecvDataIndex and stores it into
	/// mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex], returning the index of the first byte after it.
	/// The record is always 15934 bytes long, so a call with tRecvDataIndex 10 returns 15944.
	/// Before the call, the target slot and every array inside it must exist with at least the
	/// lengths the loops below index, and mRecvBuffer_1 must hold 15934 bytes from the start index.
	/// Otherwise Array.Copy or an indexer throws partway through, and the fields already written
	/// stay overwritten.
	/// </summary>
	int PACKET_TO_G_AVATAR_INFO( int tRecvDataIndex, int tAvatarInfoIndex ) 
	{
		int t_i;
	
		// Scratch arrays match the three field widths used in the record. Each is refilled by
		// Array.Copy right before its decode and consumed at once, which is what lets one array be
		// reused for every field of its width.
		byte[]	t_4b_buffer = new byte[ 4 ];
		byte[]	t_21b_buffer = new byte[ 21 ];
		byte[]	t_101b_buffer = new byte[ 101 ];

		// The first field is a 101-byte text run at record offset 0. The whole width is decoded,
		// including any trailing padding bytes, and the raw string is handed to GET_VALID_STRING.
		// The cursor then advances by the full 101 bytes, however long the text inside is.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_101b_buffer, 0, 101 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mID = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING( ( Encoding.Default.GetString( t_101b_buffer, 0, t_101b_buffer.Length ) ) );
		tRecvDataIndex += 101;

		// A 21-byte text field at offset 101. The same 21-byte width is used again for the friend,
		// party and guild names near the end of the record.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_21b_buffer, 0, 21 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING( ( Encoding.Default.GetString( t_21b_buffer, 0, t_21b_buffer.Length ) ) );
		tRecvDataIndex += 21;
		
		// Every numeric field from here on follows one pattern: copy 4 bytes at the cursor, decode
		// them, advance by 4. BitConverter decodes in the byte order of the running machine (see
		// BitConverter.IsLittleEndian), so the sender's byte order must match it. mAdminState sits
		// at offset 122 and mGoldMoney at 126.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mAdminState = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGoldMoney = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		// Seven 4-byte values at offsets 130 to 157, which mLogoutInfo must have room for.
		for( t_i = 0; t_i < 7; ++t_i )
		{
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			// These seven are decoded with ToSingle as single-precision floats, unlike the int
			// fields around them.
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mLogoutInfo[ t_i ] = BitConverter.ToSingle( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		
		// Three two-element pairs follow, each filling index 0 then index 1. Play time is at 158
		// and 162, kill-player points at 166 and 170, and kill-monster points at 174 and 178.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mPlayTime[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mPlayTime[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mKillPlayerPoint[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mKillPlayerPoint[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mKillMonsterPoint[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mKillMonsterPoint[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		
		// Five single ints run from offset 182 to 198, starting with mHideState and ending with
		// mOutlawReadyTime.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mHideState = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mOutlawState = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mOutlawPoint = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mOutlawReadyState = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mOutlawReadyTime = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// The mTribe pair is at 202 and 206, then mGender, mHead, mFace and mWeapon at 210, 214,
		// 218 and 222.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTribe[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTribe[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGender = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mHead = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mFace = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeapon = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		// Thirteen consecutive ints run from mLevel at 226 to mSkillPoint at 274, so this run ends
		// at offset 278.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mLevel = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mExperience = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mExperiencePenalty = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mStatPoint = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mVitality = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mKi = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mStrength = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWisdom = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4; 
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mLifePotion = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mManaPotion = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mStrengthPotion = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWisdomPotion = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mSkillPoint = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		// 100 rows of two ints, read row by row with column 0 before column 1, filling 800 bytes
		// from 278 to 1077. mSkillInfo must be a rectangular array of at least [100, 2]. Example:
		// row 3, column 1 is at 278 + 3*8 + 4 = 306.
		for( t_i = 0; t_i < 100; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mSkillInfo[ t_i, 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mSkillInfo[ t_i, 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}


		// Twelve item entries of eleven ints each: index, duplication, improve, melt, socket
		// number, five socket values and experience. That is 44 bytes per entry, so the block
		// spans 528 bytes from 1078. Entry 2's mImprove is at 1078 + 2*44 + 8 = 1174. Each
		// mEquipInfo element and its mSocketInfo array (at least 5 long) must already exist. The
		// weapon, inventory and trade entries below use the same 44-byte layout.
		for( t_i = 0; t_i < 12; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mIndex = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mDuplication = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mImprove = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mMelt = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketNumber = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketInfo[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketInfo[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketInfo[ 2 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketInfo[ 3 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mSocketInfo[ 4 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mEquipInfo[ t_i ].mExperience = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}


		// A single item entry in the same 44-byte layout, decoded into mWeaponInfo from offset
		// 1606 to 1649.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mIndex = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mDuplication = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mImprove = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mMelt = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketNumber = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketInfo[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketInfo[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketInfo[ 2 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketInfo[ 3 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mSocketInfo[ 4 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mWeaponInfo.mExperience = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// mInventorySilverMoney is at 1650 and mInventoryInfoSize at 1654.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventorySilverMoney = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		// mInventoryInfoSize is only stored here; the loop below runs a fixed 300 times and does
		// not read it.
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfoSize = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// 300 item entries of 44 bytes fill 13200 bytes from 1658 to 14857, the largest part of
		// the record, and all 300 slots are overwritten. Entry 299 starts at 1658 + 299*44 =
		// 14814.
		for( t_i = 0; t_i < 300; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mIndex = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mDuplication = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mImprove = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mMelt = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketNumber = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketInfo[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketInfo[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketInfo[ 2 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketInfo[ 3 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mSocketInfo[ 4 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mInventoryInfo[ t_i ].mExperience = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}

	
		// mTradeSilverMoney is at 14858.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeSilverMoney = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// Five item entries in the same 44-byte layout fill 220 bytes from 14862 to 15081.
		// mTradeInfo must have at least 5 elements, each with its own mSocketInfo array.
		for( t_i = 0; t_i < 5; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mIndex = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mDuplication = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mImprove = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mMelt = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketNumber = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketInfo[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;

			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketInfo[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketInfo[ 2 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketInfo[ 3 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mSocketInfo[ 4 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
			
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mTradeInfo[ t_i ].mExperience = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		

		// The two mItemHotkeyInfo ints are at 15082 and 15086.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mItemHotkeyInfo[ 0 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mItemHotkeyInfo[ 1 ] = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// The life ratio at 15090 and the mana ratio at 15094 are both decoded as ints.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mAutoRecoveryLifeRatio = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mAutoRecoveryManaRatio = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;


		// Twelve ints fill 48 bytes from 15098 to 15145.
		for( t_i = 0; t_i < 12; ++t_i )
		{
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mSkillHotkeyInfo[ t_i ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		

		// Five ints fill 20 bytes from 15146 to 15165.
		for( t_i = 0; t_i < 5; ++t_i )
		{
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mQuestInfo[ t_i ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		

		// Seven ints fill 28 bytes from 15166 to 15193.
		for( t_i = 0; t_i < 7; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mCommunityOptionInfo[ t_i ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		
		// Twelve ints fill 48 bytes from 15194 to 15241.
		for( t_i = 0; t_i < 12; ++t_i )
		{ 
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mAutoHuntInfo[ t_i ] = BitConverter.ToInt32( t_4b_buffer, 0 );
			tRecvDataIndex += 4;
		}
		
		// mPartyGatherTime is at 15242 and mGuildGatherTime at 15246.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mPartyGatherTime = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGuildGatherTime = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		// Thirty text entries of 21 bytes each fill 630 bytes from 15250. Entry 10 starts at 15250
		// + 10*21 = 15460. The full 21-byte run is decoded even when the name inside is shorter,
		// which keeps the cursor aligned for the next entry.
		for( t_i = 0; t_i < 30; ++t_i )
		{
			Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_21b_buffer, 0, 21 );
			mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mFriendInfo[ t_i ] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING( ( Encoding.Default.GetString( t_21b_buffer, 0, t_21b_buffer.Length ) ) );
			tRecvDataIndex += 21;
		}
		
		// mPartyName is at 15880 and mGuildName at 15901, both decoded the same way as the 21-byte
		// fields above.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_21b_buffer, 0, 21 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING( ( Encoding.Default.GetString( t_21b_buffer, 0, t_21b_buffer.Length ) ) );
		tRecvDataIndex += 21;
		
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_21b_buffer, 0, 21 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING( ( Encoding.Default.GetString( t_21b_buffer, 0, t_21b_buffer.Length ) ) );
		tRecvDataIndex += 21;

		// The last three ints are at 15922, 15926 and 15930, which ends the record at 15934.
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGuildMarkSort = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;
	
		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGuildMarkColor = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		Array.Copy( mRecvBuffer_1, tRecvDataIndex, t_4b_buffer, 0, 4 );
		mG_AVATAR_INFO_FOR_PACKET[ tAvatarInfoIndex ].mGuildMemberRole = BitConverter.ToInt32( t_4b_buffer, 0 );
		tRecvDataIndex += 4;

		// The cursor now equals the start index plus 15934. A caller parsing consecutive records
		// can pass this value back in as the next tRecvDataIndex.
		return ( tRecvDataIndex );
	}
}
