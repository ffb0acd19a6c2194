/*
 * Decodes three fixed-layout records from the receive buffer mRecvBuffer_1: party information,
 * guild information and an avatar's full visible state. Each method takes a read offset, copies
 * one field at a time into small scratch arrays, converts the bytes, and stores the result in a
 * shared record field (mG_PARTY_INFO_FOR_PACKET, mG_GUILD_INFO_FOR_PACKET or
 * mG_OBJECT_FOR_AVATAR_FOR_PACKET). That record is overwritten on every call. The returned offset
 * points just past the record, so a caller can chain further reads. The order of reads is the wire
 * layout itself, so it must match the sender field for field.
 */
using UnityEngine;
using System;




public partial class S02_NETWORK_OBJECT : MonoBehaviour {
	//-------------------------------------------------------------------------------------------------------
	private int PACKET_TO_G_PARTY_INFO(int tRecvDataIndex){
		// Reads a party record of fixed size, 21 + 3×4 + 5×21 = 138 bytes, starting at
		// tRecvDataIndex, and returns tRecvDataIndex + 138. The buffer must hold all 138 bytes
		// from that offset, otherwise Array.Copy throws and leaves the record partly updated.
		// mMemberName must already hold at least five slots.
		int i;
		// Both scratch arrays are reused for every field of their width, so each value is read out
		// of them before the next copy overwrites them.
		byte[] mByteData_int = new byte[4];
		byte[] mByteData_char_21 = new byte[21];
		
		// Text fields take exactly 21 bytes on the wire. All 21 bytes are decoded with
		// Encoding.Default, including whatever follows a terminator, and the result is passed
		// through GET_VALID_STRING before it is stored.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_PARTY_INFO_FOR_PACKET.mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		// BitConverter reads in the host's byte order, so these four bytes decode correctly only
		// if the sender wrote them in the same order.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_PARTY_INFO_FOR_PACKET.mMemberNum = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_PARTY_INFO_FOR_PACKET.mItemRule = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_PARTY_INFO_FOR_PACKET.mSerachRule = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// Always reads five member names, whatever mMemberNum says, so the record size stays
		// fixed. The names start at offset +33, so name i occupies bytes 33 + 21·i through 53 +
		// 21·i.
		for(i=0;i<5;++i){
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
			mG_PARTY_INFO_FOR_PACKET.mMemberName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
			tRecvDataIndex += 21;
		}
		
		// With an input offset of 0 this returns 138.
		return tRecvDataIndex;
	}
	
	private int PACKET_TO_G_GUILD_INFO(int tRecvDataIndex){
		// Reads a guild record of 1625 bytes and returns tRecvDataIndex + 1625. The layout has the
		// name (21), four ints (16), the master name (21), three ints (12), a 121-byte notice, 50
		// member names (1050), 50 roles (200), one int, the power info (21), two alliance names,
		// three ints, two war-info names and three enemy names. Every array in the target record
		// must already be at least as long as the number of slots written into it.
		int i;
		byte[]		mByteData_int = new byte[4];
		byte[]		mByteData_char_21 = new byte[21];
		// A separate 121-byte scratch array serves only the notice field, the one text field wider
		// than 21 bytes.
		byte[]		mByteData_char_121 = new byte[121];
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// The four ints that follow the name cover offsets +21 to +36.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mMarkSort = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mMarkColor = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mTribe = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mFoundation = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mGrade = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mPerson = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mScore = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// The notice starts at offset +70 and ends at +190. The same decode-then-GET_VALID_STRING
		// handling as the 21-byte names applies.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_121, 0, 121);
		mG_GUILD_INFO_FOR_PACKET.mNotice = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_121, 0, mByteData_char_121.Length));
		tRecvDataIndex += 121;
		
		// Exactly 50 names are read, whatever mPerson holds. They fill offsets +191 to +1240.
		for(i=0;i<50;++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
			mG_GUILD_INFO_FOR_PACKET.mMemberName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
			tRecvDataIndex += 21;
		}
		
		// The roles follow as a separate block of 50 ints, not interleaved with the names. Role i
		// is read from +1241 + 4·i and lines up with name i only by index.
		for(i=0;i<50;++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_GUILD_INFO_FOR_PACKET.mMemberRole[i] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
		}
		
		// Starting at +1441, these fields come straight after the role block.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mDemandPowerTime = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mPowerInfo = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// Two alliance name slots are read from +1466 and +1487.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mAlliance[0] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mAlliance[1] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// The three war time ints occupy +1508 to +1519.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mDemandWarTime = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mAnswerWarTime = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_GUILD_INFO_FOR_PACKET.mEngageWarTime = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// Two war-info names are read from +1520 and +1541.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mWarInfo[0] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mWarInfo[1] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// Three enemy names are read from +1562, +1583 and +1604. The last one ends the record at
		// +1624.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mEnemy[0] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mEnemy[1] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_GUILD_INFO_FOR_PACKET.mEnemy[2] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// With an input offset of 0 this returns 1625.
		return tRecvDataIndex;
	}
	
	private int PACKET_TO_G_OBJECT_FOR_AVATAR(int tRecvDataIndex){
		// Reads an avatar record of 880 bytes and returns tRecvDataIndex + 880. The fields run in
		// this order: the name and the basic state ints (to +76), twelve equipment entries of 44
		// bytes, party and guild names with guild mark data, two-element state pairs, 11 buff
		// rows, community data, a 52-byte action block, and the life and mana pairs. The element
		// arrays inside mEquipInfo and mG_ACTION_INFO must already exist, or the assignments fail.
		int      i;
		// The four-byte scratch array is reused for both int and float fields, because
		// BitConverter reinterprets the same four bytes either way.
		byte[]	 mByteData_int = new byte[4];
		byte[]   mByteData_char_21 = new byte[21];
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// Paired values such as mKillPlayerPoint are stored as two consecutive ints, [0] first and
		// [1] second.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mKillPlayerPoint[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mKillPlayerPoint[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mHideState = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawState = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawPoint = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawReadyState = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawReadyTime = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;

		// mTribe here is a two-element array. The guild record's mTribe is a single int.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mTribe[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mTribe[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGender = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mHead = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mFace = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mWeapon = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLevel = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;

		// Each of the 12 equipment entries is 11 ints, or 44 bytes. The block starts at +77, so
		// entry i starts at +77 + 44·i. Entry 11 starts at +561, and the block ends at +604.
		for(i=0;i<12;++i){
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mIndex = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mDuplication = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mImprove = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mMelt = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketNumber = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			// Five socket slots are always read, whatever mSocketNumber holds. That keeps every
			// entry at 44 bytes.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[0] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[1] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[2] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[3] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[4] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mExperience = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
		}

		// The party name sits at +605 and the guild name at +626, each 21 bytes wide.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;

		// The guild mark sort, mark color and member role ints fill +647 to +658.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMarkSort = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMarkColor = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMemberRole = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// The two invincibility ints are read first, then the two divine-animal ints, ending at
		// +674.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mInvincibilityState[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mInvincibilityState[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mDivineAnimalState[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mDivineAnimalState[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
  
		// Fills the two-dimensional mSkillBuffInfo row by row, as [i,0] then [i,1]. The 11 rows ×
		// 8 bytes run from +675 to +762.
		for(i=0;i<11;++i){
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mSkillBuffInfo[i,0] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mSkillBuffInfo[i,1] = BitConverter.ToInt32(mByteData_int, 0);
			tRecvDataIndex += 4;
		}
		
		// Four community ints at +763 are followed by a 21-byte community name at +779.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[2] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[3] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_char_21, 0, 21);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(mByteData_char_21, 0, mByteData_char_21.Length));
		tRecvDataIndex += 21;
		
		// The three coordinates are floats, decoded by reinterpreting the bytes as IEEE 754 single
		// precision in host byte order. They occupy +800 to +811.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[0] = System.BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[1] = System.BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[2] = System.BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;

		// The action block starts at +812 and mixes types. mIndex, mSkillIndex and the three
		// target fields are ints. mFront, both coordinate triples and mSpeed are floats. Reading
		// one with the wrong converter gives a wrong value without any error.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		// mCoord_1 and mCoord_2 are three floats each, stored x, y, z in array order. Together
		// they cover +820 to +843.
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// The last four action fields (skill index and the three target identifiers) are ints that
		// end the action block at +863.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;

		// Life then mana, each a two-int pair, fill +864 to +879, the last bytes of the record.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLifeInfo[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLifeInfo[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mManaInfo[0] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, mByteData_int, 0, 4);
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mManaInfo[1] = BitConverter.ToInt32(mByteData_int, 0);
		tRecvDataIndex += 4;
		
		// With an input offset of 0 this returns 880.
		return tRecvDataIndex;
	}
	//-------------------------------------------------------------------------------------------------------
}
