/*
 * Decides the next action for the locally controlled avatar while it is idle, and issues at most
 * one request per path before returning. When auto-move is on, it either asks for a zone change or
 * walks toward the destination. When the destination is out of direct reach, it runs a
 * shortest-route search over the waypoint graph held in S01_GLOBAL_OBJECT, adding the start and
 * end as temporary nodes and removing them again. When auto-move is off, it takes a party slot,
 * runs the auto-combat chain, picks a target, or, if a target is already set, approaches, attacks
 * or collects it by target sort. Each action is built as a G_ACTION_INFO and sent through
 * T_G_ACTION_INFO_1, and where the local action is replaced, that happens only after the send
 * succeeds.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Takes no arguments and returns nothing, so every outcome is a side effect: a packet sent,
	/// global auto-move state changed, or the target fields of AvatarInfo.mG_ACTION_INFO set or
	/// cleared. Most branches end in an explicit return right after the first request they build,
	/// so later branches are never reached in the same call.
	/// </summary>
	private void PROCESS_FOR_IDLE()
	{
		// Only client index 0 is driven from here, and only while neither network wait flag is
		// set. No new request is built while an earlier packet's result or an action packet is
		// still awaited. In every other case the call does nothing at all.
		if ((ClientIndex == 0) && (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult == false) && (S02_NETWORK_OBJECT.Instance.mWaitForActionPacket == false))
		{

			// Auto-move takes priority: while its flag is set, none of the targeting logic in the
			// else branch is reached, even if a target is stored.
			if (S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE == true)
			{
				// A destination in another zone is not pathed at all; instead a zone request is
				// sent, and the auto-move flag is left set.
				if (S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER != S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
				{
					// The zone request is made only when community object slot 0 is zero;
					// otherwise this call does nothing and auto-move stays on.
					if (AvatarInfo.mCommunityObjectInfo[0] == 0)
					{
						// The main camera's current rotation is copied into the global object
						// before the zone request, but only when an InGameManager instance exists.
						if (null != InGameManager.Instance)
						{
							S01_GLOBAL_OBJECT.Instance.preservedCamData = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().CurrentRotation;
						}

						// T_ZONE_1 receives 4 and the destination zone number; its result is not
						// checked here.
						S02_NETWORK_OBJECT.Instance.T_ZONE_1(4, S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER);
					}
				}
				else
				{

					// In the same zone, any skill and target are dropped first, so the move built
					// below carries none. Once auto-move ends, the next call also finds target
					// sort 0 and picks afresh.
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					// PickCoord is the point the move heads for on this call. It is the
					// destination itself when that is directly reachable, otherwise the next
					// waypoint on the shortest route. Both exits of the routing block set it
					// before it is read.
					Vector3 PickCoord;
					Vector3 SrcPos;
					Vector3 DestPos;
					Vector3 TempPrevWayP;
					Vector3 TempPostWayP;
					float TempWeight;

					int TempIndex01;
					int TempLocalWayCounter;
					int TempIndex02;

					int TempIndex03;

					// TempWayP and TempIndex03 hold the graph indices of the start and destination
					// nodes. TempCurWayP is the node being expanded by the search.
					int TempWayP;
					int TempCurWayP;

					// SrcPos is the avatar's current position from GetCoord1, used for the arrival
					// checks and as the start of the route.
					SrcPos = GetCoord1();

					// Sort 1 takes the destination from an NPC found by its NPC index; any other
					// sort uses the stored destination coordinate triple.
					if (S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_SORT == 1)
					{
						// Linear scan of the 100 NPC slots for a valid one whose mIndex matches;
						// after a break the loop variable holds the found slot.
						for (TempIndex01 = 0; TempIndex01 < 100; TempIndex01++)
						{
							if (InGameManager.Instance.Npcs[TempIndex01].mValidState == true)
							{
								if (InGameManager.Instance.Npcs[TempIndex01].NpcInfo.mIndex == S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_NPC_INDEX)
								{
									break;
								}
							}
						}

						// Reaching 100 means no valid NPC matched. Auto-move stops with a message,
						// and the auto-hunt post coordinate is reset to the avatar's current
						// action coordinate.
						if (TempIndex01 == 100)
						{
							S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
							S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

							mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

							return;
						}

						// The NPC's current action coordinate becomes the destination, so the
						// target position is re-read from the NPC on each call.
						DestPos.x = InGameManager.Instance.Npcs[TempIndex01].NpcInfo.mG_ACTION_INFO.mCoord_1[0];
						DestPos.y = InGameManager.Instance.Npcs[TempIndex01].NpcInfo.mG_ACTION_INFO.mCoord_1[1];
						DestPos.z = InGameManager.Instance.Npcs[TempIndex01].NpcInfo.mG_ACTION_INFO.mCoord_1[2];

						// Within 1.5 units counts as arrived. Example: NPC at (10, 0, 10) and
						// avatar at (10, 0, 11.2) are 1.2 apart, so auto-move ends instead of
						// routing.
						if (Vector3.Distance(DestPos, SrcPos) < 1.5f)
						{
							S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

							mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

							// Arriving during a quest-purpose move clears that flag. It also opens
							// the quest detail panel, but only when the in-game UI and its
							// left-top menu exist.
							if (S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose == true)
							{
								S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = false;

								if (null != UIInGame.Instance && null != UIInGame.Instance.LeftTopMenu)
								{
									UIInGame.Instance.LeftTopMenu.questInfo.SetActiveDetaileInfo(true);
								}

							}

							return;
						}
					}
					else
					{
						// During a quest-purpose move with quest info slot 2 equal to 5, arrival
						// is accepted within 3.0 units of the stored destination. This comes
						// before the exact-match test below.
						if (S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose == true && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[2] == 5)
						{


							if (Vector3.Distance(this.GetCoord1(), new Vector3(S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[0], S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[1], S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[2])) < 3.0f)
							{
								S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("목표에 도착하였습니다.");
								S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

								mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

								return;

							}

						}

						DestPos.x = S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[0];
						DestPos.y = S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[1];
						DestPos.z = S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[2];

						// Exact float equality on x and z only; y is ignored. A position that
						// differs by any fraction is not treated as arrived and goes on to
						// routing, which then issues a short move.
						if (SrcPos.x == DestPos.x && SrcPos.z == DestPos.z)
						{
							S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("목표에 도착하였습니다.");
							S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

							mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
							return;
						}
					}

					// The loop body runs once: every path through it leaves by break or return. It
					// only gives the routing steps a single exit with PickCoord set.
					while (true)
					{
						// Direct reach means under 75 units with CHECK_PATH_TEST passing. The move
						// then goes straight to DestPos and the waypoint graph is not touched. 75
						// is also the longest edge the graph accepts below.
						if (Vector3.Distance(SrcPos, DestPos) < 75.0f)
						{
							if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(SrcPos, DestPos) == true)
							{
								PickCoord = DestPos;
								break;
							}
						}

						// Counts the temporary nodes appended for the start and destination (0, 1
						// or 2), so the shared waypoint count can be lowered back before any exit.
						TempLocalWayCounter = 0;

						// TempWayP becomes the start's graph index: either an existing waypoint
						// with the same x and z, or a node appended at the end of the table.
						TempWayP = -1;
						for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
						{
							if ((SrcPos.x == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0]) && (SrcPos.z == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2]))
							{
								TempWayP = TempIndex01;
								break;
							}
						}

						// No waypoint matches the start, so the current position is appended at
						// index mWAY_POINT_INFO_NUM. The count is raised so the loops below
						// include it.
						if (TempWayP == -1)
						{
							TempLocalWayCounter++;

							TempWayP = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM;

							// All three coordinates are stored, but the match above compares only
							// x and z. A waypoint at a different height with the same x and z is
							// therefore reused as the start.
							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 0] = SrcPos.x;
							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 1] = SrcPos.y;
							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 2] = SrcPos.z;

							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM++;

							// First pass fills column TempWayP of the shared weight matrix: the
							// edge from every existing node i to the new node. Because j starts at
							// the new index, only the diagonal and pairs with i below j are
							// reached.
							for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								for (TempIndex02 = TempWayP; TempIndex02 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex02++)
								{
									if (TempIndex01 == TempIndex02)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 0.0f;
										continue;
									}

									if (TempIndex02 < TempIndex01)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex02, TempIndex01];
										continue;
									}

									TempPrevWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0];
									TempPrevWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 1];
									TempPrevWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2];

									TempPostWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 0];
									TempPostWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 1];
									TempPostWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 2];

									// An edge's weight is its straight-line distance when that is
									// under 75 and CHECK_PATH_TEST passes. Longer or blocked pairs
									// get 1000000, which the search treats as no edge. Example:
									// nodes 40 apart with a clear path get 40; nodes 80 apart get
									// 1000000 with no path test at all.
									TempWeight = Vector3.Distance(TempPrevWayP, TempPostWayP);

									if (TempWeight < 75.0f)
									{
										if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(TempPrevWayP, TempPostWayP) == false)
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
											continue;
										}
										else
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = TempWeight;
											continue;
										}
									}

									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
								}
							}

							// Second pass fills row TempWayP. Entries left of the diagonal copy
							// the column just computed, which keeps the matrix symmetric, and the
							// diagonal is 0. It must run after the column pass because it reads
							// those values.
							for (TempIndex01 = TempWayP; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								for (TempIndex02 = 0; TempIndex02 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex02++)
								{
									if (TempIndex01 == TempIndex02)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 0.0f;
										continue;
									}

									if (TempIndex02 < TempIndex01)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex02, TempIndex01];
										continue;
									}

									TempPrevWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0];
									TempPrevWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 1];
									TempPrevWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2];

									TempPostWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 0];
									TempPostWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 1];
									TempPostWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 2];

									TempWeight = Vector3.Distance(TempPrevWayP, TempPostWayP);

									if (TempWeight < 75.0f)
									{
										if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(TempPrevWayP, TempPostWayP) == false)
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
											continue;
										}
										else
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = TempWeight;
											continue;
										}
									}

									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
								}
							}
						}

						// Same lookup for the destination, giving TempIndex03 as its graph index.
						TempIndex03 = -1;
						for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
						{
							if ((DestPos.x == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0]) && (DestPos.z == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2]))
							{
								TempIndex03 = TempIndex01;
								break;
							}
						}

						// A destination that matches no waypoint is appended after the start node,
						// if one was added. It is wired to every node, including that temporary
						// start, with the same column-then-row passes.
						if (TempIndex03 == -1)
						{
							TempLocalWayCounter++;

							TempIndex03 = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM;

							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 0] = DestPos.x;
							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 1] = DestPos.y;
							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 2] = DestPos.z;

							S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM++;

							for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								for (TempIndex02 = TempIndex03; TempIndex02 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex02++)
								{
									if (TempIndex01 == TempIndex02)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 0.0f;
										continue;
									}

									if (TempIndex02 < TempIndex01)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex02, TempIndex01];
										continue;
									}

									TempPrevWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0];
									TempPrevWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 1];
									TempPrevWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2];

									TempPostWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 0];
									TempPostWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 1];
									TempPostWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 2];

									TempWeight = Vector3.Distance(TempPrevWayP, TempPostWayP);

									if (TempWeight < 75.0f)
									{
										if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(TempPrevWayP, TempPostWayP) == false)
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
											continue;
										}
										else
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = TempWeight;
											continue;
										}
									}

									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
								}
							}

							for (TempIndex01 = TempIndex03; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								for (TempIndex02 = 0; TempIndex02 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex02++)
								{
									if (TempIndex01 == TempIndex02)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 0.0f;
										continue;
									}

									if (TempIndex02 < TempIndex01)
									{
										S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex02, TempIndex01];
										continue;
									}

									TempPrevWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 0];
									TempPrevWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 1];
									TempPrevWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex01, 2];

									TempPostWayP.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 0];
									TempPostWayP.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 1];
									TempPostWayP.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempIndex02, 2];

									TempWeight = Vector3.Distance(TempPrevWayP, TempPostWayP);

									if (TempWeight < 75.0f)
									{
										if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(TempPrevWayP, TempPostWayP) == false)
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
											continue;
										}
										else
										{
											S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = TempWeight;
											continue;
										}
									}

									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempIndex01, TempIndex02] = 1000000.0f;
								}
							}
						}

						// The search starts from the destination, not the start. Q marks unsettled
						// nodes with 1, D holds integer distances from the destination with
						// 1000000 as unreached, and P holds the predecessor toward the
						// destination. The destination begins settled with distance 0.
						for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
						{
							if (TempIndex01 == TempIndex03)
							{
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_Q[TempIndex01] = 0;
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempIndex01] = 0;
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_P[TempIndex01] = -1;
							}
							else
							{
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_Q[TempIndex01] = 1;
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempIndex01] = 1000000;
								S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_P[TempIndex01] = -1;
							}
						}

						// Dijkstra-style loop: relax the edges of the current node, stop once the
						// start node is current, otherwise settle the closest reached unsettled
						// node. Because distances run from the destination, P of the start is the
						// next hop along the shortest route.
						TempCurWayP = TempIndex03;
						while (true)
						{
							for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								// Edges stored as exactly 1000000 are skipped, so a blocked or
								// too-long pair never shortens a distance.
								if (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempCurWayP, TempIndex01] == 1000000.0f)
								{
									continue;
								}

								// Relaxation with the edge weight cast to int, so fractions are
								// truncated. Example: D of the current node is 30 and the edge is
								// 12.9, giving 42. A neighbour whose D was 1000000 becomes 42,
								// with P pointing back to the current node.
								if (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempIndex01] > (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempCurWayP] + (int)S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempCurWayP, TempIndex01]))
								{
									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempIndex01] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempCurWayP] + (int)S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[TempCurWayP, TempIndex01];
									S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_P[TempIndex01] = TempCurWayP;
								}
							}

							// The start node is now current, so its distance is final. Its
							// predecessor is the neighbour one step closer to the destination, and
							// that waypoint's coordinates become the move target for this call.
							if (TempCurWayP == TempWayP)
							{
								TempCurWayP = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_P[TempCurWayP];

								PickCoord.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempCurWayP, 0];
								PickCoord.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempCurWayP, 1];
								PickCoord.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[TempCurWayP, 2];

								// Removes the temporary nodes by lowering the count. Example: 40
								// waypoints plus an appended start and destination make 42, and
								// subtracting 2 restores 40. The extra coordinates stay in the
								// arrays but lie beyond the count.
								S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM - TempLocalWayCounter;

								break;
							}

							// Looks for any node that is still unsettled.
							for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								if (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_Q[TempIndex01] == 1)
								{
									break;
								}
							}

							// Every node was settled without the start ever becoming current. The
							// route is reported as impossible, auto-move ends, and the waypoint
							// count is restored before returning.
							if (TempIndex01 == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM)
							{
								S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
								S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

								mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

								S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM - TempLocalWayCounter;

								return;
							}

							// Chooses the next node to settle: among unsettled nodes that have
							// been reached (P not -1), the one with the smallest D. The strict
							// comparison keeps the lower index on ties.
							TempCurWayP = -1;
							for (TempIndex01 = 0; TempIndex01 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; TempIndex01++)
							{
								if (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_Q[TempIndex01] == 0 || S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_P[TempIndex01] == -1)
								{
									continue;
								}

								if (TempCurWayP == -1)
								{
									TempCurWayP = TempIndex01;
								}
								else
								{
									if (S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempIndex01] < S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_D[TempCurWayP])
									{
										TempCurWayP = TempIndex01;
									}
								}
							}

							// Unsettled nodes remain but none has been reached, so the start
							// cannot be connected to the destination. This takes the same exit as
							// above, including restoring the count.
							if (TempCurWayP == -1)
							{
								S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
								S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;

								mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

								S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM - TempLocalWayCounter;

								return;
							}

							// Setting Q to 0 settles the node; its edges are relaxed at the top of
							// the next pass.
							S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_Q[TempCurWayP] = 0;
						}

						break;
					}

					// Builds the move request from the current action coordinate (mCoord_1) to
					// PickCoord (mCoord_2), with no skill and no target.
					G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

					// A current action index of 103 makes the move 104; every other current action
					// makes it 6.
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 103)
					{
						DummyActionInfoData.mIndex = 104;
					}
					else
					{
						DummyActionInfoData.mIndex = 6;
					}

					// Facing is computed from the current facing and the point being moved toward.
					DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, PickCoord);

					DummyActionInfoData.mCoord_1 = new float[3];

					DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
					DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
					DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

					DummyActionInfoData.mCoord_2 = new float[3];

					DummyActionInfoData.mCoord_2[0] = PickCoord.x;
					DummyActionInfoData.mCoord_2[1] = PickCoord.y;
					DummyActionInfoData.mCoord_2[2] = PickCoord.z;

					// Move speed is 7 scaled by buff slot 8 as a percentage. Example: a value of
					// 20 gives 7 × 1.2 = 8.4, and 0 leaves 7.
					DummyActionInfoData.mSpeed = 7.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

					DummyActionInfoData.mSkillIndex = 0;
					DummyActionInfoData.mTargetObjectSort = 0;
					DummyActionInfoData.mTargetObjectServerIndex = 0;
					DummyActionInfoData.mTargetObjectUniqueNumber = 0;

					// The request is sent first. If T_G_ACTION_INFO_1 returns false, the local
					// action stays unchanged and no motion plays.
					if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
					{
						return;
					}

					// Only after a successful send does the local action take the new values and
					// start its motion.
					AvatarInfo.mG_ACTION_INFO.Assign(DummyActionInfoData);

					PLAY_MOTION(true, false, true, false);

					return;
				}
			}
			else
			{
				// Not auto-moving and current action index 103: the skill and target are cleared
				// and nothing else happens this call.
				if (AvatarInfo.mG_ACTION_INFO.mIndex == 103)
				{
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					return;
				}

				// Target sort 0 means no target is set. This branch tries party placement, then
				// either the auto-combat chain or a single target pick.
				if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 0)
				{
					// The party check runs only when the avatar's party name is not empty.
					if (AvatarInfo.mPartyName != string.Empty)
					{
						// Scans the 300 player slots, skipping itself, invalid slots and other
						// parties. It looks for a member whose action is 59 with a nonzero skill
						// index.
						for (int TempIndex01 = 0; TempIndex01 < 300; TempIndex01++)
						{
							if (TempIndex01 == ClientIndex)
							{
								continue;
							}

							if (InGameManager.Instance.Players[TempIndex01].mValidState == false)
							{
								continue;
							}

							if (InGameManager.Instance.Players[TempIndex01].AvatarInfo.mPartyName != AvatarInfo.mPartyName)
							{
								continue;
							}

							if (InGameManager.Instance.Players[TempIndex01].AvatarInfo.mG_ACTION_INFO.mIndex == 59 && InGameManager.Instance.Players[TempIndex01].AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0)
							{
								int TempIndex02;

								// Finds which of the four positions from
								// GET_PARTY_SKILL_MEMBER_LOCATION (slots 1 to 4, for that member's
								// action) lies within 0.5 of this avatar. A loop that finishes at
								// 4 means none did.
								for (TempIndex02 = 0; TempIndex02 < 4; TempIndex02++)
								{
									if (Vector3.Distance(this.GetCoord1(), S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(TempIndex02 + 1, InGameManager.Instance.Players[TempIndex01].AvatarInfo.mG_ACTION_INFO)) < 0.5f)
									{
										break;
									}
								}

								// When standing on a slot, a second scan checks whether another
								// party member with action 59 and skill index 0 already occupies
								// the same slot. If there is no slot or it is taken, the outer
								// scan moves on to the next player.
								if (TempIndex02 < 4)
								{
									int TempIndex03;

									for (TempIndex03 = 0; TempIndex03 < 300; TempIndex03++)
									{
										if (TempIndex03 == ClientIndex)
										{
											continue;
										}

										if (InGameManager.Instance.Players[TempIndex03].mValidState == false)
										{
											continue;
										}

										if (InGameManager.Instance.Players[TempIndex03].AvatarInfo.mPartyName != AvatarInfo.mPartyName)
										{
											continue;
										}

										if (InGameManager.Instance.Players[TempIndex03].AvatarInfo.mG_ACTION_INFO.mIndex == 59 && InGameManager.Instance.Players[TempIndex03].AvatarInfo.mG_ACTION_INFO.mSkillIndex == 0 && Vector3.Distance(InGameManager.Instance.Players[TempIndex03].GetCoord1(), S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(TempIndex02 + 1, InGameManager.Instance.Players[TempIndex01].AvatarInfo.mG_ACTION_INFO)) < 0.5f)
										{
											break;
										}
									}

									// 300 means nobody else holds the slot. An action 59 is sent
									// in place with speed 0 and no skill or target, facing the
									// member found above (target sort 1 is used only for the
									// facing). The call returns whether or not the send succeeds,
									// and the local action is not replaced.
									if (TempIndex03 == 300)
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										DummyActionInfoData.mIndex = 59;
										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 1, InGameManager.Instance.Players[TempIndex01].ObjectIndex, InGameManager.Instance.Players[TempIndex01].UniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];
										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];
										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = 0;
										DummyActionInfoData.mTargetObjectSort = 0;
										DummyActionInfoData.mTargetObjectServerIndex = 0;
										DummyActionInfoData.mTargetObjectUniqueNumber = 0;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}

										return;
									}
								}
							}
						}
					}

					// Auto-combat runs its stages in order, and each one returns as soon as it
					// acts. The whole branch ends in a return, so the plain pick below is never
					// reached while it is on.
					if (InGameManager.Instance.mAUTO_COMBAT_STATE == true)
					{
						// pick target
						do
						{
							// SET_TARGET_FOR_PICK takes auto-hunt settings 6, 8, 9, 10 and 11 and
							// leaves its choice in the three mPick fields, which become the
							// target. A found target ends the call; the sort switch handles it
							// when the method next runs.
							SET_TARGET_FOR_PICK(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[8], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[9], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[10], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[11]);

							AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = mPickObjectSort;
							AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = mPickObjectServerIndex;
							AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = mPickObjectUniqueNumber;

							if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort != 0)
							{
								return;
							}
						} while (false);

						// do support skill
						do
						{
							// A positive value in any of buff slots 1 to 9 skips every buff cast.
							// Buffs are attempted only when all nine slots are zero or below.
							if (AvatarInfo.mSkillBuffInfo[1, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[2, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[3, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[4, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[5, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[6, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[7, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[8, 0] > 0)
							{
								break;
							}

							if (AvatarInfo.mSkillBuffInfo[9, 0] > 0)
							{
								break;
							}

							do
							{
								// Each block casts its buff skill if the avatar has it: the tribe's
								// common buff, the weapon buff, then skills 82 and 83. The first
								// cast that succeeds ends the pass.
								int TempSkillIndex = S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(AvatarInfo.mTribe[0]);

								if (CheckSkillExist(TempSkillIndex) == false)
								{
									break;
								}

								if (DO_SKILL(TempSkillIndex, false, false, 2, 1, 1) == true)
								{
									return;
								}
							} while (false);

							do
							{
								int TempSkillIndex = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);

								if (CheckSkillExist(TempSkillIndex) == false)
								{
									break;
								}

								TempSkillIndex = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);

								if (DO_SKILL(TempSkillIndex, false, false, 2, 1, 1) == true)
								{
									return;
								}
							} while (false);

							do
							{
								int TempSkillIndex = 82;

								if (CheckSkillExist(TempSkillIndex) == false)
								{
									break;
								}

								if (DO_SKILL(TempSkillIndex, false, false, 2, 1, 1) == true)
								{
									return;
								}
							} while (false);

							do
							{
								int TempSkillIndex = 83;

								if (CheckSkillExist(TempSkillIndex) == false)
								{
									break;
								}

								if (DO_SKILL(TempSkillIndex, false, false, 2, 1, 1) == true)
								{
									return;
								}
							} while (false);
						} while (false);

						// do attack skill 03/08 - step 01
						do
						{
							// Picks the configured skill for the weapon: auto-hunt slot 1 for
							// weapon 1, slot 3 for weapon 2, slot 5 otherwise. It is cast only if
							// it is this tribe and weapon's attack-03 or attack-08 skill, with
							// auto-hunt slot 7 as the last DO_SKILL argument.
							int TempSkillIndex;

							if (AvatarInfo.mWeapon == 1)
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1];
							}
							else if (AvatarInfo.mWeapon == 2)
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3];
							}
							else
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5];
							}

							if ((TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
							{
								break;
							}

							if (DO_SKILL(TempSkillIndex, false, false, 2, 1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[7]) == true)
							{
								return;
							}
						} while (false);

						// do attack skill 01/02/04/05/06/07/09/10 - step 02
						do
						{
							// Uses slots 0, 2 and 4 by weapon, accepted only when the skill equals
							// one of the eight other attack skill indices. Here auto-hunt slot 6
							// is the fifth DO_SKILL argument and 1 is the last, the reverse of the
							// stage above.
							int TempSkillIndex;

							if (AvatarInfo.mWeapon == 1)
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0];
							}
							else if (AvatarInfo.mWeapon == 2)
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2];
							}
							else
							{
								TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4];
							}

							if ((TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack01SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack02SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack04SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack05SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack06SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack07SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack09SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack10SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
							{
								break;
							}

							if (DO_SKILL(TempSkillIndex, false, false, 2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6], 1) == true)
							{
								return;
							}
						} while (false);

						// do normal attack - step 01
						do
						{
							// A normal attack is the last resort, again passing auto-hunt slot 6.
							if (DO_NORMAL_ATTACK(false, false, 2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6]) == true)
							{
								return;
							}
						} while (false);

						// The auto-combat branch returns here even when no stage acted.
						return;
					}
					else
					{
						// Without auto-combat, one pick with fixed settings (2, 1, 1, 1, 1) is
						// copied into the target fields. Nothing is sent this call.
						SET_TARGET_FOR_PICK(2, 1, 1, 1, 1);

						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = mPickObjectSort;
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = mPickObjectServerIndex;
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = mPickObjectUniqueNumber;
					}

					return;
				}
				else
				{
					// A target is set. Each case looks it up in its own array: players, NPCs,
					// enemies or items. Inside each do-while(false), a break means the target is
					// unusable and falls through to the clearing at the end, while every acting
					// path returns.
					switch (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort)
					{
						/////////////////////////////////////////////////////////////////////////////////////////////////
						case 1:
							do
							{
								int TempIndex03;
								Vector3 DestPos;
								bool TempState;

								// A player target must be in a valid slot, not hidden, with
								// positive mLifeInfo[1], and both server index and unique number
								// must match. Reaching 300 after the loop means none did.
								for (TempIndex03 = 0; TempIndex03 < 300; TempIndex03++)
								{
									if (InGameManager.Instance.Players[TempIndex03].mValidState == false)
									{
										continue;
									}

									if (InGameManager.Instance.Players[TempIndex03].AvatarInfo.mHideState != 0)
									{
										continue;
									}

									if (InGameManager.Instance.Players[TempIndex03].AvatarInfo.mLifeInfo[1] <= 0)
									{
										continue;
									}

									if (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[TempIndex03].ObjectIndex && AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[TempIndex03].UniqueNumber)
									{
										break;
									}
								}

								if (TempIndex03 == 300)
								{
									break;
								}

								// With auto-combat on, a player target is not pursued; the break
								// clears it below.
								if (InGameManager.Instance.mAUTO_COMBAT_STATE == true)
								{
									break;
								}

								// A stored skill that is neither a lock, free nor attack skill is
								// reset to 0. The target is then approached or hit as if no skill
								// had been chosen.
								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 && CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false)
								{
									AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
								}

								// A free skill is kept on a player target only while that player's
								// action index is 32 or 106; otherwise the target is dropped.
								if (CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true && InGameManager.Instance.Players[TempIndex03].AvatarInfo.mG_ACTION_INFO.mIndex != 32 && InGameManager.Instance.Players[TempIndex03].AvatarInfo.mG_ACTION_INFO.mIndex != 106)
								{
									break;
								}

								DestPos = InGameManager.Instance.Players[TempIndex03].GetCoord1();

								// TempState is true when the target lies beyond the attack radius
								// plus its object radius. For attack-03 and attack-08 skills only
								// half the radius counts. Example: radius 4, object radius 0.5,
								// distance 3 is in range for other skills (4.5), but out of range
								// for attack-03 (2 + 0.5 = 2.5).
								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + InGameManager.Instance.Players[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}
								else
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.5f + InGameManager.Instance.Players[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}

								// A blocked straight line drops the target rather than routing
								// around it, and this check comes before any action is built.
								if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), DestPos) == false)
								{
									break;
								}

								// Out of range: a move toward the target's position is sent with
								// action index 7, 8 or 9 for weapon 1, 2 or 3. The request carries
								// the stored skill and target.
								if (TempState == true)
								{
									G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

									DummyActionInfoData.mIndex = 7 + (AvatarInfo.mWeapon - 1);
									DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

									DummyActionInfoData.mCoord_1 = new float[3];

									DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
									DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
									DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

									DummyActionInfoData.mCoord_2 = new float[3];

									DummyActionInfoData.mCoord_2[0] = DestPos.x;
									DummyActionInfoData.mCoord_2[1] = DestPos.y;
									DummyActionInfoData.mCoord_2[2] = DestPos.z;

									DummyActionInfoData.mSpeed = 7.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

									DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
									DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
									DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
									DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

									if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
									{
										return;
									}

									AvatarInfo.mG_ACTION_INFO.Assign(DummyActionInfoData);

									PLAY_MOTION(false, false, true, false);

									// Approaching a target also switches auto-move off for client
									// 0.
									if (ClientIndex == 0)
									{
										S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
									}
								}
								else
								{
									int TempIndex04;

									// In range with a lock, free or attack skill: the motion index
									// from GetSkillMotionIndex is sent in place, with both
									// coordinates set to the current position and speed 0, plus
									// the skill and target. The local action is not assigned here.
									if (CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true)
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										DummyActionInfoData.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
									else
									{
										// In range with no such skill, a plain attack motion is
										// picked at random. Random.Range(1, 4) on ints returns 1,
										// 2 or 3, so weapon 1 gets 16, 17 or 18, weapon 2 gets 20,
										// 21 or 22, and any other weapon 24, 25 or 26, each about
										// a third of the time.
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										if (AvatarInfo.mWeapon == 1)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 16;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 17;
											}
											else
											{
												DummyActionInfoData.mIndex = 18;
											}
										}
										else if (AvatarInfo.mWeapon == 2)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 20;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 21;
											}
											else
											{
												DummyActionInfoData.mIndex = 22;
											}
										}
										else
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 24;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 25;
											}
											else
											{
												DummyActionInfoData.mIndex = 26;
											}
										}

										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										// Skill index 0 marks the request as a plain attack while
										// the target is kept.
										DummyActionInfoData.mSkillIndex = 0;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
								}

								// Every path reaching this return has sent or tried to send a
								// request, so the target is kept for the next call.
								return;
							} while (false);

							break;

						/////////////////////////////////////////////////////////////////////////////////////////////////
						case 2:
							do
							{
								int TempIndex03;
								Vector3 DestPos;
								bool TempState;

								// An NPC target only needs a valid slot among the 100 whose server
								// index and unique number match; no hide or life check applies.
								for (TempIndex03 = 0; TempIndex03 < 100; TempIndex03++)
								{
									if (InGameManager.Instance.Npcs[TempIndex03].mValidState == false)
									{
										continue;
									}

									if (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Npcs[TempIndex03].ObjectIndex && AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Npcs[TempIndex03].UniqueNumber)
									{
										break;
									}
								}

								if (TempIndex03 == 100)
								{
									break;
								}

								// As with players, auto-combat drops an NPC target.
								if (InGameManager.Instance.mAUTO_COMBAT_STATE == true)
								{
									break;
								}

								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 && CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false)
								{
									AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
								}

								// Any free skill drops an NPC target outright; unlike the other
								// sorts, no action-index exception applies.
								if (CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true)
								{
									break;
								}

								DestPos = InGameManager.Instance.Npcs[TempIndex03].GetCoord1();

								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + InGameManager.Instance.Npcs[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}
								else
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.5f + InGameManager.Instance.Npcs[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}

								if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), DestPos) == false)
								{
									break;
								}

								// Out of range: the same approach request as for player targets,
								// toward the NPC's current position.
								if (TempState == true)
								{
									G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

									DummyActionInfoData.mIndex = 7 + (AvatarInfo.mWeapon - 1);
									DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

									DummyActionInfoData.mCoord_1 = new float[3];

									DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
									DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
									DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

									DummyActionInfoData.mCoord_2 = new float[3];

									DummyActionInfoData.mCoord_2[0] = DestPos.x;
									DummyActionInfoData.mCoord_2[1] = DestPos.y;
									DummyActionInfoData.mCoord_2[2] = DestPos.z;

									DummyActionInfoData.mSpeed = 7.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

									DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
									DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
									DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
									DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

									if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
									{
										return;
									}

									AvatarInfo.mG_ACTION_INFO.Assign(DummyActionInfoData);

									PLAY_MOTION(false, false, true, false);

									if (ClientIndex == 0)
									{
										S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
									}
								}
								else
								{
									int TempIndex04;

									if (CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true)
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										DummyActionInfoData.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
									else
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										if (AvatarInfo.mWeapon == 1)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 16;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 17;
											}
											else
											{
												DummyActionInfoData.mIndex = 18;
											}
										}
										else if (AvatarInfo.mWeapon == 2)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 20;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 21;
											}
											else
											{
												DummyActionInfoData.mIndex = 22;
											}
										}
										else
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 24;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 25;
											}
											else
											{
												DummyActionInfoData.mIndex = 26;
											}
										}

										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = DestPos.x;
										DummyActionInfoData.mCoord_2[1] = DestPos.y;
										DummyActionInfoData.mCoord_2[2] = DestPos.z;

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = 0;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
								}

								return;
							} while (false);

							break;

						/////////////////////////////////////////////////////////////////////////////////////////////////
						case 3:
							do
							{
								int TempIndex03;
								Vector3 DestPos;
								bool TempState;

								// An enemy target must be in a valid slot with positive
								// mLifeInfo[1]. A dead enemy fails the lookup, so its target is
								// cleared.
								for (TempIndex03 = 0; TempIndex03 < 300; TempIndex03++)
								{
									if (InGameManager.Instance.Enemys[TempIndex03].mValidState == false)
									{
										continue;
									}

									if (InGameManager.Instance.Enemys[TempIndex03].MonsterInfo.mLifeInfo[1] <= 0)
									{
										continue;
									}

									if (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Enemys[TempIndex03].ObjectIndex && AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Enemys[TempIndex03].UniqueNumber)
									{
										break;
									}
								}

								if (TempIndex03 == 300)
								{
									break;
								}

								// With auto-combat on, an enemy target is fought through the same
								// skill chain as the no-target branch. Here true is the third
								// DO_SKILL argument and the second DO_NORMAL_ATTACK argument. The
								// branch returns even if nothing acted.
								if (InGameManager.Instance.mAUTO_COMBAT_STATE == true)
								{
									// do attack skill 03/08 - step 01
									do
									{
										int TempSkillIndex;

										if (AvatarInfo.mWeapon == 1)
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1];
										}
										else if (AvatarInfo.mWeapon == 2)
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3];
										}
										else
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5];
										}

										if ((TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
										{
											break;
										}

										if (DO_SKILL(TempSkillIndex, false, true, 2, 1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[7]) == true)
										{
											return;
										}
									} while (false);

									// do attack skill 01/02/04/05/06/07/09/10 - step 02
									do
									{
										int TempSkillIndex;

										if (AvatarInfo.mWeapon == 1)
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0];
										}
										else if (AvatarInfo.mWeapon == 2)
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2];
										}
										else
										{
											TempSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4];
										}

										if ((TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack01SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack02SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack04SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack05SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack06SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack07SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack09SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (TempSkillIndex != S03_DATA_OBJECT.Instance.GetAttack10SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
										{
											break;
										}

										if (DO_SKILL(TempSkillIndex, false, true, 2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6], 1) == true)
										{
											return;
										}
									} while (false);

									// do normal attack - step 01
									do
									{
										if (DO_NORMAL_ATTACK(false, true, 2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6]) == true)
										{
											return;
										}
									} while (false);

									return;
								}

								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 && CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false && CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == false)
								{
									AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
								}

								// A free skill stays on an enemy only while that enemy's action
								// index is 9.
								if (CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true && InGameManager.Instance.Enemys[TempIndex03].MonsterInfo.mG_ACTION_INFO.mIndex != 9)
								{
									break;
								}

								DestPos = InGameManager.Instance.Enemys[TempIndex03].GetCoord1();

								if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && AvatarInfo.mG_ACTION_INFO.mSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + InGameManager.Instance.Enemys[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}
								else
								{
									if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.5f + InGameManager.Instance.Enemys[TempIndex03].GetObjectRadius() < Vector3.Distance(GetCoord1(), DestPos))
									{
										TempState = true;
									}
									else
									{
										TempState = false;
									}
								}

								if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), DestPos) == false)
								{
									break;
								}

								// Out of range: the same approach request, toward the enemy's
								// current position.
								if (TempState == true)
								{
									G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

									DummyActionInfoData.mIndex = 7 + (AvatarInfo.mWeapon - 1);
									DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

									DummyActionInfoData.mCoord_1 = new float[3];

									DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
									DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
									DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

									DummyActionInfoData.mCoord_2 = new float[3];

									DummyActionInfoData.mCoord_2[0] = DestPos.x;
									DummyActionInfoData.mCoord_2[1] = DestPos.y;
									DummyActionInfoData.mCoord_2[2] = DestPos.z;

									DummyActionInfoData.mSpeed = 7.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

									DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
									DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
									DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
									DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

									if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
									{
										return;
									}

									AvatarInfo.mG_ACTION_INFO.Assign(DummyActionInfoData);

									PLAY_MOTION(false, false, true, false);

									if (ClientIndex == 0)
									{
										S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
									}
								}
								else
								{
									int TempIndex04;

									if (CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckFreeSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true)
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										DummyActionInfoData.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
									else
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										if (AvatarInfo.mWeapon == 1)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 16;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 17;
											}
											else
											{
												DummyActionInfoData.mIndex = 18;
											}
										}
										else if (AvatarInfo.mWeapon == 2)
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 20;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 21;
											}
											else
											{
												DummyActionInfoData.mIndex = 22;
											}
										}
										else
										{
											TempIndex04 = Random.Range(1, 4);

											if (TempIndex04 == 1)
											{
												DummyActionInfoData.mIndex = 24;
											}
											else if (TempIndex04 == 2)
											{
												DummyActionInfoData.mIndex = 25;
											}
											else
											{
												DummyActionInfoData.mIndex = 26;
											}
										}

										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = 0;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
								}

								return;
							} while (false);

							break;

						/////////////////////////////////////////////////////////////////////////////////////////////////
						case 4:
							do
							{
								int TempIndex03;
								Vector3 DestPos;

								// Item lookup by owner type: 0 is open to anyone, 1 needs the
								// owner name to equal the avatar name, 2 needs it to equal the
								// party name, and other types are skipped. Items rejected by
								// CHECK_INVENTORY_SPACE are skipped too, so an item that does not
								// fit clears the target.
								for (TempIndex03 = 0; TempIndex03 < 100; TempIndex03++)
								{
									if (InGameManager.Instance.Items[TempIndex03].mValidState == false)
									{
										continue;
									}

									// The empty block accepts owner type 0 with no name check.
									if (InGameManager.Instance.Items[TempIndex03].ItemInfo.mOwnerType == 0)
									{
									}
									else if (InGameManager.Instance.Items[TempIndex03].ItemInfo.mOwnerType == 1)
									{
										if (string.Compare(InGameManager.Instance.Items[TempIndex03].ItemInfo.mOwnerName, AvatarInfo.mAvatarName) != 0)
										{
											continue;
										}
									}
									else if (InGameManager.Instance.Items[TempIndex03].ItemInfo.mOwnerType == 2)
									{
										if (string.Compare(InGameManager.Instance.Items[TempIndex03].ItemInfo.mOwnerName, AvatarInfo.mPartyName) != 0)
										{
											continue;
										}
									}
									else
									{
										continue;
									}

									if (CHECK_INVENTORY_SPACE(InGameManager.Instance.Items[TempIndex03].ItemInfo.mITEM_FACTOR) == false)
									{
										continue;
									}

									if (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Items[TempIndex03].ObjectIndex && AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Items[TempIndex03].UniqueNumber)
									{
										break;
									}
								}

								if (TempIndex03 == 100)
								{
									break;
								}

								DestPos = InGameManager.Instance.Items[TempIndex03].GetCoord1();

								if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), DestPos) == false)
								{
									break;
								}

								// More than 1 unit away: a move onto the item with skill index 0,
								// keeping the item as target.
								if (Vector3.Distance(GetCoord1(), DestPos) > 1.0f)
								{
									G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

									DummyActionInfoData.mIndex = 7 + (AvatarInfo.mWeapon - 1);
									DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

									DummyActionInfoData.mCoord_1 = new float[3];

									DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
									DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
									DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

									DummyActionInfoData.mCoord_2 = new float[3];

									DummyActionInfoData.mCoord_2[0] = DestPos.x;
									DummyActionInfoData.mCoord_2[1] = DestPos.y;
									DummyActionInfoData.mCoord_2[2] = DestPos.z;

									DummyActionInfoData.mSpeed = 7.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

									DummyActionInfoData.mSkillIndex = 0;
									DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
									DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
									DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

									if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
									{
										return;
									}

									AvatarInfo.mG_ACTION_INFO.Assign(DummyActionInfoData);

									PLAY_MOTION(false, false, true, false);

									if (ClientIndex == 0)
									{
										S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
									}
								}
								else
								{
									// Within 1 unit, action 39 is sent in place, unless the item's
									// own action index is 1. In that case nothing is sent and the
									// target is kept.
									if (InGameManager.Instance.Items[TempIndex03].ItemInfo.mG_ACTION_INFO.mIndex != 1)
									{
										G_ACTION_INFO DummyActionInfoData = new G_ACTION_INFO();

										DummyActionInfoData.mIndex = 39;
										DummyActionInfoData.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

										DummyActionInfoData.mCoord_1 = new float[3];

										DummyActionInfoData.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mCoord_2 = new float[3];

										DummyActionInfoData.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
										DummyActionInfoData.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
										DummyActionInfoData.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

										DummyActionInfoData.mSpeed = 0.0f;

										DummyActionInfoData.mSkillIndex = 0;
										DummyActionInfoData.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
										DummyActionInfoData.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
										DummyActionInfoData.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

										if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(DummyActionInfoData.mIndex, DummyActionInfoData.mFront, DummyActionInfoData.mCoord_1[0], DummyActionInfoData.mCoord_1[1], DummyActionInfoData.mCoord_1[2], DummyActionInfoData.mCoord_2[0], DummyActionInfoData.mCoord_2[1], DummyActionInfoData.mCoord_2[2], DummyActionInfoData.mSpeed, DummyActionInfoData.mSkillIndex, DummyActionInfoData.mTargetObjectSort, DummyActionInfoData.mTargetObjectServerIndex, DummyActionInfoData.mTargetObjectUniqueNumber) == false)
										{
											return;
										}
									}
								}

								return;
							} while (false);

							break;

						/////////////////////////////////////////////////////////////////////////////////////////////////
						default:
							// Any other sort value falls through to the clearing below.
							break;
					}

					// Reached when a case breaks out because the target vanished, failed a check,
					// or the straight path is blocked. Clearing skill and target sends the next
					// call into the no-target branch.
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					return;
				}
			}
		}
	}
}
