/*
 * Decodes game-server replies held in mRecvBuffer_1 and passes the results to global state and to
 * the active UI panel or in-game manager. Each R_ handler starts reading at byte offset 8. It
 * moves a running offset forward field by field, either inline or through PACKET_TO_ helpers.
 * Those helpers fill a shared _FOR_PACKET scratch object and return the offset just past what they
 * consumed, so calls must run in wire order and each returned offset must feed the next read.
 * Every parse overwrites the scratch objects, so handlers copy or forward them before another
 * packet is decoded.
 */
using UnityEngine;
using System;
using System.Text;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	//--------------------------------------------------------------------------------------------------------------------------------
	// Packet Embed Value...
	private int PACKET_TO_G_OBJECT_FOR_NPC (int tRecvDataIndex)
	{
		// Reads an NPC record of fourteen 4-byte fields into mG_OBJECT_FOR_NPC_FOR_PACKET and
		// returns the offset after it: starting at 8, it returns 8 + 56 = 64. One 4-byte scratch
		// array is reused for every field, and each copy overwrites all four bytes, so no value
		// leaks into the next field.
		byte[] tempForInt32 = new byte[4];

		// The object's own index comes first, then the thirteen action fields in the same order
		// the monster and item readers use. Reordering any line shifts every later field out of
		// step with the wire layout.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		// BitConverter reads these same four bytes as a float in the machine's byte order, so
		// mFront, the coordinates and mSpeed depend on the sender writing floats that way.
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		// mCoord_1 and mCoord_2 are each read as three consecutive floats at indices 0, 1 and 2,
		// so both arrays must already hold at least three elements.
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		// The action block ends with four integers: the skill index, then the target's sort,
		// server index and unique number.
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		return tRecvDataIndex;
	}

	private int PACKET_TO_G_OBJECT_FOR_MONSTER (int tRecvDataIndex)
	{
		// Reads a monster record of eighteen fields: the index, two invincibility ints, the same
		// thirteen action fields as the NPC reader, then two life ints. That is 72 bytes, so a
		// start of 8 returns 80.
		byte[] tempForInt32 = new byte[4];

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mInvincibilityState [0] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mInvincibilityState [1] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		// mLifeInfo comes after the action block, while the invincibility pair comes before it.
		// Both arrays need at least two slots.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mLifeInfo [0] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.mLifeInfo [1] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		return tRecvDataIndex;
	}

	private int PACKET_TO_G_OBJECT_FOR_ITEM (int tRecvDataIndex)
	{
		// Reads an item record of 121 bytes: eleven item-factor ints (44 bytes), the owner type
		// (4), a 21-byte owner name, then the thirteen-field action block (52). A start of 8
		// returns 129.
		byte[] tempForInt32 = new byte[4];		// 용량 적게 overhead 거의 없이 잡기 위해서 20121113
		byte[] tempForItemOwnerName = new byte[21];

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mDuplication = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mImprove = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mMelt = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		// All five socket slots are read whatever mSocketNumber holds, so the record width never
		// changes.
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo [0] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo [1] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo [2] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo [3] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo [4] = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mExperience = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mOwnerType = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		// The owner name is a fixed 21-byte field, decoded with Encoding.Default and passed
		// through GET_VALID_STRING. The offset always advances the full 21 bytes, whatever the
		// text length, so every later field starts 21 bytes on.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForItemOwnerName, 0, 21);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mOwnerName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING (System.Text.Encoding.Default.GetString (tempForItemOwnerName, 0, tempForItemOwnerName.Length));
		tRecvDataIndex += 21;	// CharacterName Length

		// After the 21-byte name the offset is 69 bytes into the record, no longer a multiple of
		// 4. Array.Copy reads from any byte position, so the action fields still decode.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [0] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [1] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2 [2] = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		return tRecvDataIndex;
	}

	/*-------------------------------------------------------------------------------------------------------
	 *  R_XXX : RECEIVE [GAME SERVER] ==> [UNITY GAME CLIENT]
	*-------------------------------------------------------------------------------------------------------*/
	private void R_ERROR_MESSAGE ()
	{
		// Reads a 101-byte text field at offset 8 and decodes it with Encoding.Default and
		// GET_VALID_STRING into a local string.
		int tRecvDataIndex;

		byte[] tempForString = new byte[101];

		tRecvDataIndex = 8;
		string tempErrorBuffer = string.Empty;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForString, 0, 101);
		tempErrorBuffer = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING (System.Text.Encoding.Default.GetString (tempForString, 0, tempForString.Length));
		tRecvDataIndex += 101;
	}

	private void R_PLAYER_NUM_INFO ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];		// 용량 적게 overhead 거의 없이 잡기 위해서 20121113

		// The player limit sits at offset 8 and the present count at offset 12; both go straight
		// to S01_GLOBAL_OBJECT. R_LOAD_OK and R_ZONE_2_OK write the same two globals.
		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerLimitNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerPresentNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = tPlayerLimitNumber;
		S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = tPlayerPresentNumber;
	}

	private void R_LOAD_OK ()
	{
		int tRecvDataIndex;

		// Reads the login reply: the fail number, limit, present count and channel at offsets 8,
		// 12, 16 and 20, then the member info, a 101-byte text field and three avatar infos.
		byte[] tempForInt32 = new byte[4];
		byte[] tempLogoutTime = new byte[101];

		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tFailNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerLimitNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerPresentNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tChannelNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		// PACKET_TO_G_MEMBER_INFO decides how far the offset moves, so the text and avatar reads
		// below start wherever it returns.
		tRecvDataIndex = PACKET_TO_G_MEMBER_INFO (tRecvDataIndex);	// 여기서 변경한다

		string tempErrorBuffer = string.Empty;
		// Decodes a fixed 101-byte text field, advancing the full width. The result is handed to
		// the title panel as its third argument.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempLogoutTime, 0, 101);
		tempErrorBuffer = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING (System.Text.Encoding.Default.GetString (tempLogoutTime, 0, tempLogoutTime.Length));
		tRecvDataIndex = tRecvDataIndex + 101;

		// Avatar slots 0, 1 and 2 are read back to back into mG_AVATAR_INFO_FOR_PACKET, and the
		// whole array goes to the title panel.
		tRecvDataIndex = PACKET_TO_G_AVATAR_INFO (tRecvDataIndex, 0);
		tRecvDataIndex = PACKET_TO_G_AVATAR_INFO (tRecvDataIndex, 1);
		tRecvDataIndex = PACKET_TO_G_AVATAR_INFO (tRecvDataIndex, 2);

		// Sets mPostTimeForCheckPacket to 60 and clears mWaitForPacketResult. The zone-2 reply
		// does the same pair, while the create, delete and zone-1 replies clear only the flag.
		mPostTimeForCheckPacket = 60f;
		mWaitForPacketResult = false;

		S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = tPlayerLimitNumber;
		S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = tPlayerPresentNumber;
		S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER = tChannelNumber;

		// The title panel is notified only when UIController exists and the TITLE object carries a
		// TITLEPanelUI. The globals above are set in every case.
		if (null != UIController.Instance) {
			TITLEPanelUI tTITLEPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI> ();
			if (null != tTITLEPanelUI) {
				tTITLEPanelUI.R_LOAD_OK (tFailNumber, mG_MEMBER_INFO_FOR_PACKET.mBlockInfo, tempErrorBuffer, mG_AVATAR_INFO_FOR_PACKET);
			}
		}

		// Close runs only after the panel has received the fail number, so a non-zero result is
		// still delivered before closing.
		if (0 != tFailNumber) {
			Close();
		}
	}

	private void R_CREATE_AVATAR_OK ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];

		// Reads the create reply: the fail number at 8, the name-check value at 12, then one
		// avatar info parsed into slot 0. Slot 0 is the only slot passed to the CHARCREATE panel.
		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tFailNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tCharNameCheck = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		tRecvDataIndex = PACKET_TO_G_AVATAR_INFO (tRecvDataIndex, 0);

		mWaitForPacketResult = false;

		if (null != UIController.Instance) {
			CHARCREATEPanelUI tCHARCREATEPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();
			if (null != tCHARCREATEPanelUI) {
				tCHARCREATEPanelUI.R_CREATE_AVATAR_OK(tFailNumber, tCharNameCheck, mG_AVATAR_INFO_FOR_PACKET[0]);
			}
		}
	}

	private void R_DELETE_AVATAR_OK ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];

		// The delete reply carries only a fail number and a channel number, both passed unchanged
		// to the CHARSELECT panel.
		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tFailNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tChannelNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		mWaitForPacketResult = false;

		if (null != UIController.Instance) {
			CHARSELECTPanelUI tCHARSELECTPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();
			if (null != tCHARSELECTPanelUI) {
				tCHARSELECTPanelUI.R_DELETE_AVATAR_OK(tFailNumber, tChannelNumber);
			}
		}
	}

	private void R_ZONE_1_OK ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];
		// Avatar names here take a fixed 16 bytes, unlike the 21-byte owner name in item records,
		// and the offset moves by the full 16.
		byte[] tempForAvataName = new byte[16];

		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tFailNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tChannelNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		string tempAvatarName = string.Empty;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForAvataName, 0, 16);
		tempAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING (System.Text.Encoding.Default.GetString (tempForAvataName, 0, tempForAvataName.Length));
		tRecvDataIndex += 16;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPCIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;

		mWaitForPacketResult = false;

		// On success, the result goes to the CHARSELECT panel when mPRESENT_SCENE_NUMBER is 1, or
		// to InGameManager when it is 7. For any other scene number nothing is forwarded. A
		// non-zero fail number shows a red message instead.
		if (0 == tFailNumber) {
			if(1 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER) {
				if (null != UIController.Instance) {
					CHARSELECTPanelUI tCHARSELECTPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();
					if (null != tCHARSELECTPanelUI) {
						tCHARSELECTPanelUI.T_ZONE_LOAD_OK(tFailNumber, tChannelNumber, tempAvatarName, tPCIndex);
					}
				}
			} else if(7 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER) {
				InGameManager.Instance.R_ZONE_1_OK(tFailNumber, tChannelNumber, tempAvatarName, tPCIndex);
			}
		} else {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("!!!!! 갈 수있는 존이 없습니다. !!!!! ", Color.red);
		}
	}

	private void R_ZONE_2_OK ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];

		tRecvDataIndex = 8;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerLimitNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tPlayerPresentNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		// World info sits between the player counts and the channel number, so the offset it
		// returns is where the channel read begins.
		tRecvDataIndex = PACKET_TO_G_WORLD_INFO (tRecvDataIndex);			// No LogOut: Full world info
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tChannelNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		// After this avatar info come the party info and the guild info in that order. Then come
		// the object index and unique number at fixed 4-byte steps, and last the avatar object.
		tRecvDataIndex = PACKET_TO_G_AVATAR_INFO (tRecvDataIndex, 0);

		tRecvDataIndex = PACKET_TO_G_PARTY_INFO (tRecvDataIndex);
		tRecvDataIndex = PACKET_TO_G_GUILD_INFO (tRecvDataIndex);

		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tMyObjectIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tMyUniqueNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		tRecvDataIndex = PACKET_TO_G_OBJECT_FOR_AVATAR (tRecvDataIndex);		// Character 정보 Base 에서는 Network Thread Update 에서 값 할당 Scene_1 에서는 UI 쪽에 " " 에 값 할당

		// The received Y is replaced by what GET_Y_COORD returns for the received X, Y and Z. This
		// runs before the Assign calls below, so the global copy holds the adjusted value.
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD (mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [0],
																												mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1],
																												mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [2]);
		
		mPostTimeForCheckPacket = 60f;
		mWaitForPacketResult = false;

		S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = tPlayerLimitNumber;
		S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = tPlayerPresentNumber;
		S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER = tChannelNumber;
		
		// The one avatar read into slot 0 is assigned to the global slot
		// UtilitySetting.CURR_AVATAR_INDEX, which need not be slot 0.
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].Assign (mG_AVATAR_INFO_FOR_PACKET [0]);
		S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign (mG_PARTY_INFO_FOR_PACKET);
		S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
		
		S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX = tMyObjectIndex;
		S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR = tMyUniqueNumber;
		S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR.Assign (mG_OBJECT_FOR_AVATAR_FOR_PACKET);

		// Global state is updated in every scene. BGM for mZONE_NUMBER and
		// InGameManager.R_ZONE_2_OK run only when the scene number is 7.
		if (7 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER) { // Scene_2: InGame
			S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER, true);	// BGM	// Scene이 다른데서 Sound 가 들어간다. 그리고 잘 들리지 않아서 여기로 옴
			InGameManager.Instance.R_ZONE_2_OK ();
		}
	}// End of  private void R_ZONE_2_OK ()

	private void R_INSERT_AVATAR_OBJECT ()
	{
		int tRecvDataIndex;

		byte[] tempForInt32 = new byte[4];

		tRecvDataIndex = 8;
		// Reads the insert reply: the object index and unique number at 8 and 12, then an avatar
		// object, with the same Y adjustment as the zone-2 reply.
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tMyObjectIndex = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		Array.Copy (mRecvBuffer_1, tRecvDataIndex, tempForInt32, 0, 4);
		int tMyUniqueNumber = BitConverter.ToInt32 (tempForInt32, 0);
		tRecvDataIndex += 4;
		tRecvDataIndex = PACKET_TO_G_OBJECT_FOR_AVATAR (tRecvDataIndex);		// Character 정보 Base 에서는 Network Thread Update 에서 값 할당 Scene_1 에서는 UI 쪽에 " " 에 값 할당

		mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD (mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [0],
																												mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [1],
																												mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1 [2]);

		// Unlike R_ZONE_2_OK, nothing is stored in S01_GLOBAL_OBJECT here. Outside scene 7 the
		// parsed object stays in the scratch field until the next parse overwrites it.
		if (7 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER) { // Scene_2: InGame
			InGameManager.Instance.R_INSERT_AVATAR_OBJECT (tMyObjectIndex, tMyUniqueNumber, mG_OBJECT_FOR_AVATAR_FOR_PACKET);
		}
	}
} // End of public class S02_NETWORK_OBJECT : MonoBehaviour
