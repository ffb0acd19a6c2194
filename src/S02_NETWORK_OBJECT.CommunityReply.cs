/*
 * Decodes one reply from mRecvBuffer_1 into four integers and turns it into client-side reactions
 * to requests between two players. Depending on the case it shows a status message, hides a
 * loading indicator or popup, opens a response popup, drives the PvP countdown and win/lose
 * display, or updates the trade windows. The second integer picks a group of cases, the first
 * picks the case inside that group, and the last two identify the other player object. Almost
 * every handled case clears mWaitForPacketResult and sets
 * S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork, the two pieces of state this handler
 * shares with the code that sends requests. Three cases answer the server at once through
 * T_COMMUNITY.
 */
using UnityEngine;
using System;
using System.Net.Sockets;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Reads the reply already stored in mRecvBuffer_1, so it must run only after that buffer holds
	/// a packet of at least 24 bytes; with fewer, Array.Copy throws ArgumentException before any
	/// branch runs. It takes no arguments and returns nothing, and its whole effect is on shared
	/// flags, the UI singletons and, in three cases, an outgoing T_COMMUNITY call. A mode and
	/// result pair that matches no branch does nothing beyond hiding the loading sequence in modes
	/// 1 to 14.
	/// </summary>
	private void R_COMMUNITY_OK()
	{
		int index = 0;
		// Four-byte scratch buffer reused for every field; each Array.Copy overwrites all four
		// bytes, so nothing from the previous field carries over.
		byte[] getCountByteArray = new byte[4];
		// The payload starts at byte 8, and the first eight bytes are not read here. The fields
		// sit at fixed offsets: result at 8, mode at 12, objectIndex at 16 and uniqueNumber at 20.
		index = 8;

		Array.Copy(mRecvBuffer_1, index, getCountByteArray, 0, 4);
		// BitConverter uses the machine's byte order, so on a little-endian device the bytes 02 00
		// 00 00 give result 2.
		int result = BitConverter.ToInt32(getCountByteArray, 0);
		index += 4;

		Array.Copy(mRecvBuffer_1, index, getCountByteArray, 0, 4);
		// mode is read second even though it selects the outer branch; swapping these two reads
		// would swap the meanings of the fields.
		int mode = BitConverter.ToInt32(getCountByteArray, 0);
		index += 4;

		Array.Copy(mRecvBuffer_1, index, getCountByteArray, 0, 4);
		// objectIndex and uniqueNumber together identify the other player. The name lookups and
		// the win check below require both to match, and neither is used alone as a key.
		int objectIndex = BitConverter.ToInt32(getCountByteArray, 0);
		index += 4;
		
		Array.Copy(mRecvBuffer_1, index, getCountByteArray, 0, 4);
		int uniqueNumber = BitConverter.ToInt32(getCountByteArray, 0);
		index += 4;

		// Dispatch is on mode first and result second. Modes 1 to 14 first hide the server loading
		// sequence, so a reply with an unhandled result still removes the indicator. Modes 15 to
		// 17 never touch it.
		if (mode == 1) // 대전
		{
			// UIController.Instance is dereferenced here without a null check, while the popup
			// checks later in this mode test it for null first.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 상대방 요청 승인
			{
				// Clearing mWaitForPacketResult releases whatever is waiting on this reply. Every
				// branch in this mode does this except the incoming request at result 4.
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(458), Color.black);
				// Occupied stays true after this success case, while the failure cases below set
				// it back to false.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 1) // 상대방 요청 거절
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				// ClearPopup is gated on IsActiveCommunityRequestPopup, so only the request popup
				// is closed here; any other active popup stays open.
				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 2) // 상대방과 같은 대전모드가 아님
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 3) // 상대방과 같은 맵이 아님
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 4) // 상대방으로부터 대전 요청.
			{
				// On an incoming request the sender's name is resolved from the local player list.
				// If no valid player matches, strAvatarName stays empty and the popup is still
				// shown, with an empty name.
				string strAvatarName = string.Empty;
				if (null != InGameManager.Instance && InGameManager.Instance.Players != null)
				{
					// Linear scan over Players. Entries with mValidState false are skipped before
					// their ids are compared, and the break makes the first full match win.
					for (int i = 0; i < InGameManager.Instance.Players.Length; ++i)
					{
						if (InGameManager.Instance.Players[i].mValidState == false)
						{
							continue;
						}

						if
						(
							objectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
							uniqueNumber == InGameManager.Instance.Players[i].UniqueNumber
						)
						{
							strAvatarName = InGameManager.Instance.Players[i].AvatarInfo.mAvatarName;
							break;
						}
					}
				}
				// The trade and friend request branches (modes 4 and 10) set occupied to true when
				// a request arrives, but this one sets it to false while the popup waits for the
				// user's choice. mWaitForPacketResult is not cleared here.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance)
				{
					// The first argument selects the popup kind: 0 here, 1 for mode 4 and 2 for
					// mode 10. The user's choice comes back through the two callbacks passed with
					// it.
					UIController.Instance.SetActiveCommunityResponsePopup(0, strAvatarName, onCallbackPvpResponseOk, onCallbackPvpResponseCancel);
				}
			}
		}
		else if (mode == 2) // 대전승인
		{
			// Mode 2 has three results. Each one clears the wait flag and shows its own message.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 응답 승인
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(462), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 1) // 응답에 대한 응답
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);
				// This case keeps occupied true and closes no popup, unlike results 0 and 2 of
				// this mode.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 2) //자신이 응답 취소함
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(464), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				// Here the response popup is the one checked and closed, not the request popup.
				// Mode 3 results 2, 4 and 6 do the same.
				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
		}
		else if (mode == 3) // 대전 요청 취소
		{
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 상대방 응답 승인
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(466), Color.red);
				// Result 0 sets occupied to true and closes nothing. Every other result of mode 3
				// up to 6 sets occupied to false.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 1) // 상대방 응답 거절
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(467), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 2)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(468), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 3)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(468), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}

				// After clearing local state, this case immediately calls T_COMMUNITY with the
				// same mode 3 and the arguments 2 and 0. Modes 6 and 12 do the same at result 3,
				// each with its own mode number.
				T_COMMUNITY(3, 2, 0);
			}
			else if (result == 4)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(468), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 5) //자신의 컨텐츠 즉 게임이 로딩됨
			{
				// Results 5 and 6 switch auto combat off in three places that must stay in step:
				// the in-memory flag, the "IsAutoState" PlayerPrefs key set to 0 so the choice
				// persists, and a broadcast so the auto button redraws.
				InGameManager.Instance.mAUTO_COMBAT_STATE = false;
				PlayerPrefs.SetInt("IsAutoState", 0);
				BroadCastMessenger.Broadcast(BroadCastMessenger.BroadcastEventType.UPDATE_IN_GAME_UI_AUTO_BTN);

				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(469), Color.black);
				// Results 5 and 6 differ only in which popup they close: 5 checks the request
				// popup and 6 the response popup.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 6)
			{
				InGameManager.Instance.mAUTO_COMBAT_STATE = false;
				PlayerPrefs.SetInt("IsAutoState", 0);
				BroadCastMessenger.Broadcast(BroadCastMessenger.BroadcastEventType.UPDATE_IN_GAME_UI_AUTO_BTN);

				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(469), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 7)
			{
				// Results 7 to 12 drive a countdown. Result 7 shows 5 and the start banner,
				// results 8, 9, 10 and 11 show 4, 3, 2 and 1, and result 12 hides the banner. Each
				// step is a separate reply, so the display changes only as replies arrive. These
				// cases leave mWaitForPacketResult and the occupied flag unchanged.
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActiveCount(true, 5);
					UIInGame.Instance.UIpvpInfo.SetActivateSTART(true);
				}
			}
			else if (result == 8)
			{
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActiveCount(true, 4);
				}
			}
			else if (result == 9)
			{
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActiveCount(true, 3);
				}
			}
			else if (result == 10)
			{
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActiveCount(true, 2);
				}
			}
			else if (result == 11)
			{
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActiveCount(true, 1);
				}
			}
			else if (result == 12)
			{
				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.UIpvpInfo.SetActivateSTART(false);
				}
			}
			else if (result == 13)
			{
				// Occupied is cleared before the winner check, so it ends up false even when
				// InGameManager.Instance is null.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != InGameManager.Instance)
				{
					// Win or loss is decided by comparing the received ids with the first entry of
					// Players: if both ids are equal, victory is shown, and anything else shows
					// defeat. Players is indexed directly here, without the null and validity
					// checks used in the name lookups.
					if (InGameManager.Instance.Players[0].ObjectIndex == objectIndex &&
						 InGameManager.Instance.Players[0].UniqueNumber == uniqueNumber)
					{
						S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

						if (null != UIInGame.Instance)
						{
							UIInGame.Instance.UIpvpInfo.SetActivateVICTORY(true);
						}
					}
					else
					{
						S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

						if (null != UIInGame.Instance)
						{
							UIInGame.Instance.UIpvpInfo.SetActivateLOSE(true);
						}
					}
				}
			}
		}
		else if (mode == 4) // 거래
		{
			// Mode 4 uses the same result layout as mode 1. Results 1 to 3 reuse the same message
			// numbers as mode 1, while result 0 has its own message and keeps occupied true.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 상대에 거래를 요청합니다.
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(470), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 1) // 상대가 거절함.
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 2) // 상대가 현재 거래할 수 없는 상황입니다
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 3) // 상대가 서로 다른 맵에 있습니다
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 4) // 상대로부터 거래 요청.
			{
				string strAvatarName = string.Empty;
				if (null != InGameManager.Instance && InGameManager.Instance.Players != null)
				{
					for (int i = 0; i < InGameManager.Instance.Players.Length; ++i)
					{
						if (InGameManager.Instance.Players[i].mValidState == false)
						{
							continue;
						}

						if
						(
							objectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
							uniqueNumber == InGameManager.Instance.Players[i].UniqueNumber
						)
						{
							strAvatarName = InGameManager.Instance.Players[i].AvatarInfo.mAvatarName;
							break;
						}
					}
				}
				// Occupied becomes true as soon as the trade request arrives, before the user
				// answers the popup. mWaitForPacketResult is left as it was.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if (null != UIController.Instance)
				{
					// Kind 1 selects the trade variant of the response popup, and the trade
					// callbacks receive the user's answer.
					UIController.Instance.SetActiveCommunityResponsePopup(1, strAvatarName, onCallbackTradeResponseOk, onCallbackTradeResponseCancel);
				}
			}
		}
		else if (mode == 5) // 거래승인
		{
			// Mode 5 repeats the three cases of mode 2 with the same message numbers, colours,
			// flags and popup checks.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 응답 승인
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(462), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 1) // 응답에 대한 응답
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 2) // 요청한자가 취소함.
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(464), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
		}
		else if (mode == 6) // 거래요청 취소
		{
			// Mode 6 follows the layout of mode 3 for results 0 to 4 with its own message numbers.
			// At results 5 and 6 it opens the trade window instead of touching auto combat.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 상대방 응답 승인
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(466), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 1) // 상대방 응답 거절
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(471), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 2)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(472), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 3)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(471), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}

				// Same immediate reply as mode 3 result 3, sent with mode 6.
				T_COMMUNITY(6, 2, 0);
			}
			else if (result == 4)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(471), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if (result == 5) // 자신이 거래준비됨.
			{
				// Results 5 and 6 both open trade info for the player given by the received ids.
				// They differ only in which popup is closed first. Occupied is set to true, the
				// reverse of most closing cases.
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(476), Color.black);

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityRequestPopup())
				{
					UIController.Instance.ClearPopup();
				}
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if (null != UIInGame.Instance)
				{
					// The received objectIndex and uniqueNumber are passed through unchanged to
					// identify the other party of the trade.
					UIInGame.Instance.SetActiveTradeInfo(objectIndex, uniqueNumber);
				}
			}
			else if (result == 6) // 자신이 거래준비됨.
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(476), Color.black);

				if (null != UIController.Instance &&
					 UIController.Instance.IsActiveCommunityResponsePopup())
				{
					UIController.Instance.ClearPopup();
				}
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.SetActiveTradeInfo(objectIndex, uniqueNumber);
				}
			}
		}
		else if (mode == 7) // 상대거래 취소
		{
			// Every handled result in mode 7 except 1 closes the trade window and sets occupied to
			// false. Result 1 keeps the player occupied and leaves the window open.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			if (result == 0) // 상대방 응답 승인(자신이 받은 응답임)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(472), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIInGame.Instance)
				{
					// CloseTradeInfo runs only when UIInGame.Instance exists; the flags are reset
					// either way.
					UIInGame.Instance.CloseTradeInfo();
				}
			}
			else if (result == 1) // 거래 맵 분리 문제 발생
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 2) // 상대방이 응답 중
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(472), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.CloseTradeInfo();
				}
			}
			else if (result == 3) // 아이템 부족으로 인한 거래 취소
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(486), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.CloseTradeInfo();
				}
			}
			else if (result == 4) // 상대방 거래 결과 0 설정되어 언캐치
			{
				mWaitForPacketResult = false;
				// Result 4 shows message 474 with a fixed text prefix, while result 5 shows
				// message 474 alone. The two cases otherwise behave the same.
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("상대방의 " + S03_DATA_OBJECT.Instance.GET_MESSAGE(474), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.CloseTradeInfo();
				}
			}
			else if (result == 5) // 상대방 거래 결과 1 설정되어 언캐치
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(474), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if (null != UIInGame.Instance)
				{
					UIInGame.Instance.CloseTradeInfo();
				}
			}
		}
		else if (mode == 8) // 거래아이템 등록
		{
			// Modes 8 and 9 also hide the loading sequence before looking up the trade window.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			UITrade uiTrade = null;

			// The trade window is found by name among the active PLAY scene UI objects. Any
			// exception in this lookup chain is caught and discarded, leaving uiTrade null, so
			// later uses check it for null before calling it.
			try
			{
				uiTrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
			}
			catch (Exception e)
			{
				e.ToString();
			}

			// Only result 0 uses uiTrade. Results 1 and 2 only show a message and keep occupied
			// true.
			if (result == 0) // 자신이 거래 가능한 상태가 됨
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(491), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if (null != uiTrade)
				{
					// The received ids are passed through unchanged to mark whose item
					// registration completed.
					uiTrade.SetRegisterItemsComplete(objectIndex, uniqueNumber);
				}
			}
			else if (result == 1)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(478), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 2)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(492), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
		}
		else if (mode == 9) // 거래수락
		{
			// Same lookup and exception handling as mode 8; here uiTrade is used only by result 0.
			if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}

			UITrade uiTrade = null;

			try
			{
				uiTrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
			}
			catch (Exception e)
			{
				e.ToString();
			}

			if (result == 0) // 거래수락(결과 ==1) 인 상태가 됨.
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(484), Color.black);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if (null != uiTrade)
				{
					// As in mode 8, the received ids go straight to the trade window, which
					// records the acceptance for that player.
					uiTrade.SetAcceptingTrade(objectIndex, uniqueNumber);
				}
			}
			else if (result == 1)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(489), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if (result == 2)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(490), Color.red);
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if ( result == 3 )
			{
				// Result 3 logs the result value, then joins messages 485 and 493 with a newline
				// into one message. It is the only case in mode 9 that clears occupied and closes
				// the trade window.
				Debug.Log( "!!!!!" + result );
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 485 ) + " \n " + S03_DATA_OBJECT.Instance.GET_MESSAGE( 493 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if ( null != UIInGame.Instance )
				{
					UIInGame.Instance.CloseTradeInfo();
				}
			}
		}
		else if( mode == 10 ) // 친구요청
		{
			// Mode 10 follows mode 1's layout for results 0 to 4. Its popup checks call
			// UIController.Instance without the null test used in modes 1 to 7. Results 5 to 8 add
			// more cases that close the request popup; results 5 and 7 show the same message.
			if( UIController.Instance.IsActiveSetActiveServerLoadingSequence() )
			{
				UIController.Instance.SetActiveServerLoadingSequence( false );
			}

			if( result == 0 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 495 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if( result == 1 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 459 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 2 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 460 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 3 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 461 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 4 )
			{
				// Same name lookup as modes 1 and 4; an unmatched sender leaves the name empty.
				string strAvatarName = string.Empty;
				if( null != InGameManager.Instance && InGameManager.Instance.Players != null )
				{
					for( int i = 0; i < InGameManager.Instance.Players.Length; ++i )
					{
						if( InGameManager.Instance.Players[i].mValidState == false )
						{
							continue;
						}

						if
						(
							objectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
							uniqueNumber == InGameManager.Instance.Players[i].UniqueNumber
						)
						{
							strAvatarName = InGameManager.Instance.Players[i].AvatarInfo.mAvatarName;
							break;
						}
					}
				}

				// As in mode 4, occupied becomes true when the request arrives, and
				// mWaitForPacketResult is left as it was.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

				if( null != UIController.Instance )
				{
					// Kind 2 selects the friend variant of the response popup, and the friend
					// callbacks receive the user's answer.
					UIController.Instance.SetActiveCommunityResponsePopup
					(
						2,
						strAvatarName,
						onCallbackFriendRequestResponseOK,
						onCallbackFriendRequestResponseCancel
					);
				}
			}
			else if( result == 5 ) // 자신의 레벨 부족함
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 496 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if ( result == 6 ) // 요청 상대의 레벨 부족함
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 497 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 7 ) // 자신의 레벨 부족함 (상대방 응답 단계)
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 496 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 8 ) // 요청중 서버 문제로 응답 실패함
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 498 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
		}
		else if( mode == 11 ) // 친구응답
		{
			// All three results of mode 11 clear occupied and close the request popup if it is
			// open; they differ only in message number.
			if( UIController.Instance.IsActiveSetActiveServerLoadingSequence() )
			{
				UIController.Instance.SetActiveServerLoadingSequence( false );
			}

			if( result == 0 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 462 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 1 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 463 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 2 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 464 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( UIController.Instance.IsActiveCommunityRequestPopup() )
				{
					UIController.Instance.ClearPopup();
				}
			}
		}
		else if( mode == 12 ) // 친구요청 취소
		{
			// From result 1 on, this mode calls ClearPopup whenever UIController.Instance exists,
			// without checking which popup is active, so any open popup is closed.
			if( UIController.Instance.IsActiveSetActiveServerLoadingSequence() )
			{
				UIController.Instance.SetActiveServerLoadingSequence( false );
			}

			if( result == 0 ) // 상대방 응답 승인
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 466 ), Color.black );
				// Result 0 keeps occupied true and leaves popups alone; results 1 to 6 all set it
				// false.
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
			}
			else if( result == 1 ) // 상대방 응답 거절
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 499 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 2 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 500 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 3 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 500 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}

				// Same immediate reply as in modes 3 and 6, sent with mode 12.
				T_COMMUNITY( 12, 2, 0 );
			}
			else if( result == 4 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 500 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 5 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 501 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}
			}
			else if( result == 6 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 501 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

				if( null != UIController.Instance )
				{
					UIController.Instance.ClearPopup();
				}
			}
		}
		else if( mode == 13 ) // 친구 삭제
		{
			// Results of mode 13 only show a message and clear both flags; no popup is touched.
			if( UIController.Instance.IsActiveSetActiveServerLoadingSequence() )
			{
				UIController.Instance.SetActiveServerLoadingSequence( false );
			}

			if( result == 0 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 502 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
			}
			else if( result == 1 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 460 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
			}
			else if( result == 2 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 503 ), Color.red );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
			}
		}
		else if( mode == 14 ) // UGC 신고
		{
			// Only result 0 is handled. Any other result only hides the loading sequence and
			// leaves mWaitForPacketResult set.
			if( UIController.Instance.IsActiveSetActiveServerLoadingSequence() )
			{
				UIController.Instance.SetActiveServerLoadingSequence( false );
			}

			if( result == 0 )
			{
				mWaitForPacketResult = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( 504 ), Color.black );
				S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
			}
		}
		else if( mode == 15 ) // 파티 신청
		{
			// Modes 15 to 17 only clear mWaitForPacketResult for the results they list. They show
			// no message, change no popup, and leave the occupied flag and the loading sequence as
			// they are. A result outside the listed ones leaves the wait flag set.
			if( result == 0 )
			{
				mWaitForPacketResult = false;
			}
			else if( result == 1 )
			{
				mWaitForPacketResult = false;
			}
			else if( result == 2 )
			{
				mWaitForPacketResult = false;
			}
			else if( result == 3 )
			{
				mWaitForPacketResult = false;
			}
			else if( result == 4 )
			{
				mWaitForPacketResult = false;
			}
		}
		else if( mode == 16 ) // 파티 응답
		{
			// Results 0 to 2 behave identically here; the distinction exists only in the value
			// sent.
			if( result == 0 )
			{
				mWaitForPacketResult = false;
			}
			else if( result == 1 ) // 파티 신청에 대한 응답에 대한 응답
			{
				mWaitForPacketResult = false;
			}
			else if( result == 2 ) // 신청한 상대방에 대한 응답 취소
			{
				mWaitForPacketResult = false;
			}
		}
		else if( mode == 17 ) // 파티 요청 취소
		{
			// All seven results of mode 17 behave identically on this side, each only releasing
			// the wait flag.
			if( result == 0 ) // 이미 파티를 요청 또는 응답한 상대방
			{
				mWaitForPacketResult = false;
			}
			else if( result == 1 ) // 상대방이 중복 요청 요소가 있음.(퀘스트 반복 횟수 or 퀘스트 아이템 중복 ) (요청에 대한 응답)
			{
				mWaitForPacketResult = false;
			}
			else if( result == 2 ) // 상대방이 취소함.. (요청에 대한 응답)
			{
				mWaitForPacketResult = false;
			}
			else if( result == 3 ) // 자신이 요청 취소 시킴
			{
				mWaitForPacketResult = false;
			}
			else if( result == 4 ) // 자신이 요청에 대한 응답을 취소 시킴
			{
				mWaitForPacketResult = false;
			}
			else if( result == 5 ) // 자신의 파티매칭 컨텐츠 즉 게임이 로딩됨
			{
				mWaitForPacketResult = false;
			}
			else if( result == 6 ) // 상대방의 파티매칭 컨텐츠 즉 게임이 로딩됨
			{
				mWaitForPacketResult = false;
			}
		}
	}
}
