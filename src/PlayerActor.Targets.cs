/*
 * Chooses and re-checks targets for the actor in client slot 0. It covers attack targets, targets
 * under the FREE rules, and ground items to pick up. The SET_TARGET_FOR_* methods scan the
 * fixed-size Players (300), Npcs (100), Enemys (300) and Items (100) arrays of
 * InGameManager.Instance. Each keeps the nearest candidate that passes its filters and a path
 * test, then stores its sort, server index and unique number in the mAttackObject* or mPickObject*
 * fields, writing zeros when nothing qualifies. The VALID_* methods take such a triple back and
 * confirm the object is still present and still passes the same kind of filters. When
 * mCommunityObjectInfo[0] is 3, enemies, NPCs and items are excluded and only the one player named
 * by mCommunityObjectInfo[2] and [3] can be targeted.
 */
using System;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Returns true only when the object given by sort (1 player, 2 NPC, 3 enemy), server index and
	/// unique number is present and attackable. Both identity values must match, so an entry with
	/// the right server index but a different unique number is rejected. In the normal branch,
	/// tMoveState 1 adds a reach test: the target must lie within tAttackRadius plus its own
	/// radius. For example, 2 plus 0.5 allows 2.5, so a target 3 units away fails. Every accepted
	/// target must also pass CHECK_PATH_TEST.
	/// </summary>
	public bool VALID_ATTACK_TARGET( int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber, int tMoveState, float tAttackRadius )
	{
		// Only the actor in client slot 0 may have targets; any other actor is refused.
		if ( ClientIndex != 0 )
		{
			return false;
		}

		// A dead actor, with life at index 1 at or below zero, cannot attack.
		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			return false;
		}

		// In mode 3 the only legal target is the player recorded in mCommunityObjectInfo[2] and
		// [3], and only while entry [1] is zero. No reach test is applied in this branch.
		if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
		{
			if ( AvatarInfo.mCommunityObjectInfo[ 1 ] != 0 )
			{
				return false;
			}

			if ( tObjectSort != 1 )
			{
				return false;
			}

			if ( tObjectServerIndex != AvatarInfo.mCommunityObjectInfo[ 2 ] || tObjectUniqueNumber != AvatarInfo.mCommunityObjectInfo[ 3 ] )
			{
				return false;
			}

			// Resolves the identity to a Players slot; -1 means no such player is present.
			int tClientIndex = GET_OBJECT_CLIENT_INDEX( 1, tObjectServerIndex, tObjectUniqueNumber );
			if ( tClientIndex == -1 )
			{
				return false;
			}

			if ( InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mHideState != 0 )
			{
				return false;
			}
			if ( InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
			{
				return false;
			}

			if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
			{
				return false;
			}
		}
		else
		{
			// tLoop outlives each loop: it equals the array length only when no entry matched and
			// broke out.
			int tLoop = 0;

			if ( tObjectSort == 1 )
			{
				// Visibility and life are checked before identity, so a matching but hidden or
				// dead player runs the loop to 300 and fails.
				for ( tLoop = 0; tLoop < 300; ++tLoop )
				{
					if ( InGameManager.Instance.Players[ tLoop ].mValidState == false )
					{
						continue;
					}

					if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mHideState != 0 )
					{
						continue;
					}
					if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
					{
						continue;
					}

					if ( tObjectServerIndex != InGameManager.Instance.Players[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Players[ tLoop ].UniqueNumber )
					{
						continue;
					}

					if ( tMoveState == 1 &&
						tAttackRadius + InGameManager.Instance.Players[ tLoop ].GetObjectRadius() < Vector3.Distance( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() ) )
					{
						continue;
					}

					break;
				}

				// Reaching 300 means no live, visible player with this identity, within reach when
				// required, was found.
				if ( tLoop == 300 )
				{
					return false;
				}

				if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
				{
					return false;
				}
			}
			else if ( tObjectSort == 2 )
			{
				// NPCs get no life or hide check, only presence, identity and the optional reach
				// test.
				for ( tLoop = 0; tLoop < 100; ++tLoop )
				{
					if ( InGameManager.Instance.Npcs[ tLoop ].mValidState == false )
					{
						continue;
					}

					if ( tObjectServerIndex != InGameManager.Instance.Npcs[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Npcs[ tLoop ].UniqueNumber )
					{
						continue;
					}

					if ( tMoveState == 1 &&
						tAttackRadius + InGameManager.Instance.Npcs[ tLoop ].GetObjectRadius() < Vector3.Distance( GetCoord1(), InGameManager.Instance.Npcs[ tLoop ].GetCoord1() ) )
					{
						continue;
					}

					break;
				}

				if ( tLoop == 100 )
				{
					return false;
				}

				if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
				{
					return false;
				}
			}
			else if ( tObjectSort == 3 )
			{
				// Enemies must be alive and must not be guard monsters.
				for ( tLoop = 0; tLoop < 300; ++tLoop )
				{
					if ( InGameManager.Instance.Enemys[ tLoop ].mValidState == false )
					{
						continue;
					}

					if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mLifeInfo[ 1 ] <= 0 )
					{
						continue;
					}

					if ( InGameManager.Instance.Enemys[ tLoop ].CheckGuardMonster() == true )
					{
						continue;
					}

					if ( tObjectServerIndex != InGameManager.Instance.Enemys[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Enemys[ tLoop ].UniqueNumber )
					{
						continue;
					}

					if ( tMoveState == 1 &&
						tAttackRadius + InGameManager.Instance.Enemys[ tLoop ].GetObjectRadius() < Vector3.Distance( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() ) )
					{
						continue;
					}

					break;
				}

				if ( tLoop == 300 )
				{
					return false;
				}

				if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
				{
					return false;
				}
			}
			else
			{
				// Any other sort, items (4) included, is never an attack target.
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Picks the nearest attackable object and stores it in the mAttackObject* fields, or zeros all
	/// three. With tAutoState 1 it scans players, then enemies, then NPCs, but NPCs only if neither
	/// earlier scan gave a candidate. With tAutoState 2 it scans enemies only, limited to 15 units
	/// of mAUTO_HUNT_POST_COORD; other values scan enemies with no post limit. With tMoveState 1,
	/// candidates must be within reach, and at least tLimitAttackObjectNum objects must be in reach
	/// or the target is cleared. Otherwise candidates must be within 30 units.
	/// </summary>
	public void SET_TARGET_FOR_ATTACK( int tAutoState, int tMoveState, float tAttackRadius, int tLimitAttackObjectNum )
	{
		// An actor outside slot 0, or a dead one, gets its target cleared instead of keeping the
		// previous one.
		if ( ClientIndex != 0 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;

			return;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;

			return;
		}

		int tLoop = 0;
		int tAttackCount = 0;

		// tIndex -1 means no candidate yet. tType records which array tIndex points into (1
		// players, 2 NPCs, 3 enemies), and tDist holds the best distance so far.
		int tIndex = -1;
		int tType = 0;
		float tDist = 0.0f;

		float tObjectDist;


		// tIndex is always -1 at this point, so only tAutoState decides whether players are
		// scanned.
		if ( ( tIndex == -1 ) && ( tAutoState == 1 ) )
		{
			for ( tLoop = 0; tLoop < 300; ++tLoop )
			{
				if ( tLoop == ClientIndex )
				{
					continue;
				}

				if ( InGameManager.Instance.Players[ tLoop ].mValidState == false )
				{
					continue;
				}

				if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mHideState != 0 )
				{
					continue;
				}
				if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
				{
					continue;
				}

				// In mode 3 only the designated player qualifies and is taken at any distance. It
				// adds to tAttackCount only when within reach, so with tMoveState 1 an
				// out-of-reach designated player leads to the final clear for any limit above
				// zero.
				if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
				{
					if ( AvatarInfo.mCommunityObjectInfo[ 1 ] != 0 )
					{
						continue;
					}

					if ( InGameManager.Instance.Players[ tLoop ].ObjectIndex != AvatarInfo.mCommunityObjectInfo[ 2 ] )
					{
						continue;
					}
					if ( InGameManager.Instance.Players[ tLoop ].UniqueNumber != AvatarInfo.mCommunityObjectInfo[ 3 ] )
					{
						continue;
					}

					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() ) == false )
					{
						continue;
					}

					tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() );

					if ( tMoveState == 1 )
					{
						if ( tAttackRadius + InGameManager.Instance.Players[ tLoop ].GetObjectRadius() >= tObjectDist )
						{
							tAttackCount++;
						}
					}

					tType = 1;
					tIndex = tLoop;

					tDist = tObjectDist;
				}
				else
				{
					tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() );

					if ( tMoveState == 1 )
					{
						// Reach is tAttackRadius plus the target's radius. The count is taken
						// before the nearest and path filters, so an object in reach that is
						// blocked, or farther than the current best, still counts.
						if ( tAttackRadius + InGameManager.Instance.Players[ tLoop ].GetObjectRadius() < tObjectDist )
						{
							continue;
						}

						tAttackCount++;
					}
					else
					{
						// Without tMoveState 1 the search radius is a fixed 30 units, and nothing
						// is counted.
						if ( tObjectDist > 30f )
						{
							continue;
						}
					}

					// Candidates strictly farther than the current best are dropped before the
					// costlier path test. An equal distance passes here but is not taken below, so
					// the first one found wins a tie.
					if ( tIndex != -1 && tDist < tObjectDist )
					{
						continue;
					}

					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() ) == false )
					{
						continue;
					}

					if ( tIndex == -1 )
					{
						tType = 1;
						tIndex = tLoop;

						tDist = tObjectDist;
					}
					else
					{
						if ( tObjectDist < tDist )
						{
							tType = 1;
							tIndex = tLoop;

							tDist = tObjectDist;
						}
					}
				}
			}
		}

		// tIndex and tDist carry over from the player scan, so an enemy that is strictly closer
		// replaces a chosen player.
		for ( tLoop = 0; tLoop < 300; ++tLoop )
		{
			// In mode 3 no enemy is ever considered.
			if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].mValidState == false )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mLifeInfo[ 1 ] <= 0 )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].CheckGuardMonster() == true )
			{
				continue;
			}

			// With tAutoState 2, an enemy more than 15 units from the hunt post is ignored even
			// when it stands next to the actor.
			if ( tAutoState == 2 )
			{
				tObjectDist = Vector3.Distance( mAUTO_HUNT_POST_COORD, InGameManager.Instance.Enemys[ tLoop ].GetCoord1() );
				if ( tObjectDist > 15.0f )
				{
					continue;
				}
			}

			tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() );

			if ( tMoveState == 1 )
			{
				if ( tAttackRadius + InGameManager.Instance.Enemys[ tLoop ].GetObjectRadius() < tObjectDist )
				{
					continue;
				}

				tAttackCount++;
			}
			else
			{
				if ( tObjectDist > 30f )
				{
					continue;
				}
			}

			if ( tIndex != -1 && tDist < tObjectDist )
			{
				continue;
			}

			if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() ) == false )
			{
				continue;
			}

			if ( tIndex == -1 )
			{
				tType = 3;
				tIndex = tLoop;

				tDist = tObjectDist;
			}
			else
			{
				if ( tObjectDist < tDist )
				{
					tType = 3;
					tIndex = tLoop;

					tDist = tObjectDist;
				}
			}
		}


		// NPCs are a fallback only when tAutoState is 1 and neither players nor enemies gave a
		// candidate; their reach counts add to the same tAttackCount.
		if ( ( tIndex == -1 ) && ( tAutoState == 1 ) )
		{
			for ( tLoop = 0; tLoop < 100; ++tLoop )
			{
				if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
				{
					continue;
				}

				if ( InGameManager.Instance.Npcs[ tLoop ].mValidState == false )
				{
					continue;
				}

				tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Npcs[ tLoop ].GetCoord1() );

				if ( tMoveState == 1 )
				{
					if ( tAttackRadius + InGameManager.Instance.Npcs[ tLoop ].GetObjectRadius() < tObjectDist )
					{
						continue;
					}

					tAttackCount++;
				}
				else
				{
					if ( tObjectDist > 30f )
					{
						continue;
					}
				}

				if ( tIndex != -1 && tDist < tObjectDist )
				{
					continue;
				}

				if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Npcs[ tLoop ].GetCoord1() ) == false )
				{
					continue;
				}

				if ( tIndex == -1 )
				{
					tType = 2;
					tIndex = tLoop;

					tDist = tObjectDist;
				}
				else
				{
					if ( tObjectDist < tDist )
					{
						tType = 2;
						tIndex = tLoop;

						tDist = tObjectDist;
					}
				}
			}
		}

		if ( tIndex == -1 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;

			return;
		}

		// tAttackCount sums every scanned array. For example, a limit of 3 with two objects in
		// reach clears the target even though a candidate was found. A limit of 0 or less never
		// clears here.
		if ( tMoveState == 1 && tAttackCount < tLimitAttackObjectNum )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;
		}
		else
		{
			if ( tType == 1 )
			{
				mAttackObjectSort = 1;
				mAttackObjectServerIndex = InGameManager.Instance.Players[ tIndex ].ObjectIndex;
				mAttackObjectUniqueNumber = InGameManager.Instance.Players[ tIndex ].UniqueNumber;
			}
			else if ( tType == 2 )
			{
				mAttackObjectSort = 2;
				mAttackObjectServerIndex = InGameManager.Instance.Npcs[ tIndex ].ObjectIndex;
				mAttackObjectUniqueNumber = InGameManager.Instance.Npcs[ tIndex ].UniqueNumber;
			}
			else if ( tType == 3 )
			{
				mAttackObjectSort = 3;
				mAttackObjectServerIndex = InGameManager.Instance.Enemys[ tIndex ].ObjectIndex;
				mAttackObjectUniqueNumber = InGameManager.Instance.Enemys[ tIndex ].UniqueNumber;
			}
			else
			{
				mAttackObjectSort = 0;
				mAttackObjectServerIndex = 0;
				mAttackObjectUniqueNumber = 0;
			}
		}
	}

	/// <summary>
	/// Counts living, non-guard enemies whose distance from the actor is within tAttackRadius plus
	/// their own radius, and returns true once the count reaches tLimitAttackObjectNum. For
	/// example, with radius 3, enemy radius 0.5 and enemies at 2.5, 3.4 and 4, reach is 3.5 and two
	/// are counted: limit 2 gives true and limit 3 gives false. No path test is made.
	/// </summary>
	public bool REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT( float tAttackRadius, int tLimitAttackObjectNum )
	{
		if ( ClientIndex != 0 )
		{
			return false;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			return false;
		}

		int tLoop = 0;
		int tAttackCount = 0;

		float tObjectDist;


		for ( tLoop = 0; tLoop < 300; ++tLoop )
		{ 
			// Mode 3 skips every enemy, leaving the count at 0, so the result is true only for a
			// limit of 0 or less.
			if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].mValidState == false )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mLifeInfo[ 1 ] <= 0 )
			{
				continue;
			}

			if ( InGameManager.Instance.Enemys[ tLoop ].CheckGuardMonster() == true )
			{
				continue;
			}

			tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() );

			if ( tAttackRadius + InGameManager.Instance.Enemys[ tLoop ].GetObjectRadius() < tObjectDist )
			{
				continue;
			}

			tAttackCount++;
		}

		if ( tAttackCount < tLimitAttackObjectNum )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same shape as VALID_ATTACK_TARGET, but under the FREE rules. Players must be in action 32 or
	/// 106 and enemies in action 9. NPCs (sort 2) are never accepted, and there is no reach test,
	/// only presence, identity and the path test.
	/// </summary>
	public bool VALID_FREE_TARGET( int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber )
	{
		if ( ClientIndex != 0 )
		{
			return false;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			return false;
		}


		if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
		{
			if ( AvatarInfo.mCommunityObjectInfo[ 1 ] != 0 )
			{
				return false;
			}

			if ( tObjectSort != 1 )
			{
				return false;
			}

			if ( tObjectServerIndex != AvatarInfo.mCommunityObjectInfo[ 2 ] || tObjectUniqueNumber != AvatarInfo.mCommunityObjectInfo[ 3 ] )
			{
				return false;
			}

			int tClientIndex = GET_OBJECT_CLIENT_INDEX( 1, tObjectServerIndex, tObjectUniqueNumber );
			if ( tClientIndex == -1 )
			{
				return false;
			}

			if ( InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mHideState != 0 )
			{
				return false;
			}
			if ( InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
			{
				return false;
			}

			// The designated player in mode 3 must also be in one of the two accepted actions.
			if ( InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mG_ACTION_INFO.mIndex != 32 &&
				InGameManager.Instance.Players[ tClientIndex ].AvatarInfo.mG_ACTION_INFO.mIndex != 106 )
			{
				return false;
			}

			if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
			{
				return false;
			}
		}
		else
		{
			int tLoop = 0;

			if ( tObjectSort == 1 )
			{
				for ( tLoop = 0; tLoop < 300; ++tLoop )
				{
					if ( InGameManager.Instance.Players[ tLoop ].mValidState == false )
					{
						continue;
					}

					if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mHideState != 0 )
					{
						continue;
					}
					if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
					{
						continue;
					}

					if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mG_ACTION_INFO.mIndex != 32 &&
						InGameManager.Instance.Players[ tLoop ].AvatarInfo.mG_ACTION_INFO.mIndex != 106 )
					{
						continue;
					}

					if ( tObjectServerIndex != InGameManager.Instance.Players[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Players[ tLoop ].UniqueNumber )
					{
						continue;
					}

					break;
				}

				if ( tLoop == 300 )
				{
					return false;
				}

				if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
				{
					return false;
				}
			}
			else if ( tObjectSort == 3 )
			{
				for ( tLoop = 0; tLoop < 300; ++tLoop )
				{
					if ( InGameManager.Instance.Enemys[ tLoop ].mValidState == false )
					{
						continue;
					}

					if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mLifeInfo[ 1 ] <= 0 )
					{
						continue;
					}

					// The action filter is checked before the guard test and identity, so a
					// matching enemy in another action makes the loop reach 300.
					if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mG_ACTION_INFO.mIndex != 9 )
					{
						continue;
					}

					if ( InGameManager.Instance.Enemys[ tLoop ].CheckGuardMonster() == true )
					{
						continue;
					}

					if ( tObjectServerIndex != InGameManager.Instance.Enemys[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Enemys[ tLoop ].UniqueNumber )
					{
						continue;
					}

					break;
				}

				if ( tLoop == 300 )
				{
					return false;
				}

				if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Chooses a target under the same filters as VALID_FREE_TARGET and writes it to the
	/// mAttackObject* fields. Players always take precedence: enemies are scanned only when no
	/// player qualified, so a player at 25 units is chosen over an enemy at 2. Both scans keep the
	/// nearest candidate within 30 units that passes the path test, with the first found winning
	/// ties.
	/// </summary>
	public void SET_TARGET_FOR_FREE()
	{
		if ( ClientIndex != 0 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;

			return;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;

			return;
		}

		int tLoop = 0;

		int tIndex = -1;
		int tType = 0;
		float tDist = 0.0f;

		for ( tLoop = 0; tLoop < 300; ++tLoop )
		{
			if ( tLoop == ClientIndex )
			{
				continue;
			}

			if ( InGameManager.Instance.Players[ tLoop ].mValidState == false )
			{
				continue;
			}

			if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mHideState != 0 )
			{
				continue;
			}
			if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mLifeInfo[ 1 ] <= 0 )
			{
				continue;
			}

			if ( InGameManager.Instance.Players[ tLoop ].AvatarInfo.mG_ACTION_INFO.mIndex != 32 &&
				InGameManager.Instance.Players[ tLoop ].AvatarInfo.mG_ACTION_INFO.mIndex != 106 )
			{
				continue;
			}

			// In mode 3 the designated player is taken without a range limit. tDist is set to 0
			// rather than the real distance, since the range and nearest checks are not used in
			// this branch.
			if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
			{
				if ( AvatarInfo.mCommunityObjectInfo[ 1 ] != 0 )
				{
					continue;
				}

				if ( InGameManager.Instance.Players[ tLoop ].ObjectIndex != AvatarInfo.mCommunityObjectInfo[ 2 ] )
				{
					continue;
				}
				if ( InGameManager.Instance.Players[ tLoop ].UniqueNumber != AvatarInfo.mCommunityObjectInfo[ 3 ] )
				{
					continue;
				}

				if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() ) == false )
				{
					continue;
				}

				tType = 1;
				tIndex = tLoop;

				tDist = 0.0f;
			}
			else
			{
				float tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() );
				if ( tObjectDist > 30f )
				{
					continue;
				}

				if ( tIndex != -1 && tDist < tObjectDist )
				{
					continue;
				}

				if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Players[ tLoop ].GetCoord1() ) == false )
				{
					continue;
				}

				if ( tIndex == -1 )
				{
					tType = 1;
					tIndex = tLoop;

					tDist = tObjectDist;
				}
				else
				{
					if ( tObjectDist < tDist )
					{
						tType = 1;
						tIndex = tLoop;

						tDist = tObjectDist;
					}
				}
			}
		}

		// Enemies are a fallback, scanned only when no player was chosen.
		if ( tIndex == -1 )
		{
			for ( tLoop = 0; tLoop < 300; ++tLoop )
			{
				if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
				{
					continue;
				}

				if ( InGameManager.Instance.Enemys[ tLoop ].mValidState == false )
				{
					continue;
				}

				if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mLifeInfo[ 1 ] <= 0 )
				{
					continue;
				}

				if ( InGameManager.Instance.Enemys[ tLoop ].MonsterInfo.mG_ACTION_INFO.mIndex != 9 )
				{
					continue;
				}

				if ( InGameManager.Instance.Enemys[ tLoop ].CheckGuardMonster() == true )
				{
					continue;
				}

				float tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() );
				if ( tObjectDist > 30f )
				{
					continue;
				}

				if ( tIndex != -1 && tDist < tObjectDist )
				{
					continue;
				}

				if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Enemys[ tLoop ].GetCoord1() ) == false )
				{
					continue;
				}

				if ( tIndex == -1 )
				{
					tType = 3;
					tIndex = tLoop;

					tDist = tObjectDist;
				}
				else
				{
					if ( tObjectDist < tDist )
					{
						tType = 3;
						tIndex = tLoop;

						tDist = tObjectDist;
					}
				}
			}
		}

		if ( tIndex == -1 )
		{
			mAttackObjectSort = 0;
			mAttackObjectServerIndex = 0;
			mAttackObjectUniqueNumber = 0;
		}
		else
		{
			if ( tType == 1 )
			{
				mAttackObjectSort = 1;
				mAttackObjectServerIndex = InGameManager.Instance.Players[ tIndex ].ObjectIndex;
				mAttackObjectUniqueNumber = InGameManager.Instance.Players[ tIndex ].UniqueNumber;
			}
			else if ( tType == 3 )
			{
				mAttackObjectSort = 3;
				mAttackObjectServerIndex = InGameManager.Instance.Enemys[ tIndex ].ObjectIndex;
				mAttackObjectUniqueNumber = InGameManager.Instance.Enemys[ tIndex ].UniqueNumber;
			}
			else
			{
				mAttackObjectSort = 0;
				mAttackObjectServerIndex = 0;
				mAttackObjectUniqueNumber = 0;
			}
		}
	}

	/// <summary>
	/// Reports whether an item of this index and quantity could be added to the current avatar's
	/// inventory. The inventory is read from S01_GLOBAL_OBJECT at UtilitySetting.CURR_AVATAR_INDEX,
	/// not from this actor's AvatarInfo. For any index other than 1, an mInventoryInfoSize of 0
	/// makes every loop empty and the result false.
	/// </summary>
	public bool CHECK_INVENTORY_SPACE( ITEM_FACTOR tITEM_FACTOR )
	{
		// Index 1 is handled as silver money, and the new total must stay between 1 and
		// 2,000,000,000. For example, 1,999,999,990 plus 20 gives 2,000,000,010 and is refused.
		if ( tITEM_FACTOR.mIndex == 1 )
		{
			if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventorySilverMoney + tITEM_FACTOR.mDuplication < 1
				|| S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventorySilverMoney + tITEM_FACTOR.mDuplication > 2000000000 )
			{
				return false;
			}

			return true;
		}

		// Equipment items never stack and need an empty slot, marked by mIndex 0.
		if ( S03_DATA_OBJECT.Instance.CHECK_EQUIP_ITEM_INDEX( tITEM_FACTOR.mIndex ) == true )
		{
			for ( int tLoop = 0; tLoop < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfoSize; ++tLoop )
			{
				if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ tLoop ].mIndex == 0 )
				{
					return true;
				}
			}
		}
		else
		{
			// Other items first try to stack on a slot with the same index when the combined count
			// is 2 to 999. For example, 995 plus 10 gives 1005, which cannot stack there, so the
			// next loop looks for an empty slot instead.
			for ( int tLoop = 0; tLoop < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfoSize; ++tLoop )
			{
				if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ tLoop ].mIndex == tITEM_FACTOR.mIndex )
				{
					if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ tLoop ].mDuplication + tITEM_FACTOR.mDuplication >= 2 &&
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ tLoop ].mDuplication + tITEM_FACTOR.mDuplication <= 999 )
					{
						return true;
					}
				}
			}

			for ( int tLoop = 0; tLoop < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfoSize; ++tLoop )
			{
				if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ tLoop ].mIndex == 0 )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Confirms that a ground item (sort 4) with this identity is present, may be picked by this
	/// avatar, fits the inventory and passes the path test. Unlike SET_TARGET_FOR_PICK, it applies
	/// no distance limit and no item-category filter.
	/// </summary>
	public bool VALID_PICK_TARGET( int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber )
	{
		if ( ClientIndex != 0 )
		{
			return false;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			return false;
		}

		// No item can be picked in mode 3.
		if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
		{
			return false;
		}

		if ( tObjectSort == 4 )
		{
			int tLoop = 0;

			for ( tLoop = 0; tLoop < 100; ++tLoop )
			{
				if ( InGameManager.Instance.Items[ tLoop ].mValidState == false )
				{
					continue;
				}

				// Owner type 0 lets anyone pick the item. Type 1 requires mOwnerName to equal the
				// avatar name, and type 2 the party name, using String.Compare equality. Any other
				// owner type is skipped.
				if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 0 )
				{

				}
				else if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 1 )
				{
					if ( String.Compare( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerName, AvatarInfo.mAvatarName ) != 0 )
					{
						continue;
					}
				}
				else if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 2 )
				{
					if ( String.Compare( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerName, AvatarInfo.mPartyName ) != 0 )
					{
						continue;
					}
				}
				else
				{
					continue;
				}

				// Items that would not fit are treated as absent, so a full inventory makes the
				// check fail.
				if ( CHECK_INVENTORY_SPACE( InGameManager.Instance.Items[ tLoop ].ItemInfo.mITEM_FACTOR ) == false )
				{
					continue;
				}

				if ( tObjectServerIndex != InGameManager.Instance.Items[ tLoop ].ObjectIndex || tObjectUniqueNumber != InGameManager.Instance.Items[ tLoop ].UniqueNumber )
				{
					continue;
				}

				break;
			}

			// Reaching 100 means no pickable, fitting item with this identity exists.
			if ( tLoop == 100 )
			{
				return false;
			}

			if ( CHECK_PATH_TEST( tObjectSort, tObjectServerIndex, tObjectUniqueNumber ) == false )
			{
				return false;
			}

		}
		else
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Chooses the nearest item the actor may pick and stores it in mPickObjectSort (4),
	/// mPickObjectServerIndex and mPickObjectUniqueNumber, or zeros them. The four flags enable the
	/// item categories 1 to 4 returned by GET_TYPE_INFO_1_WITH_ITEM_DATA, in argument order, and a
	/// flag must be exactly 1. Items must lie within 3 units when tMoveState is 1 and within 15
	/// otherwise.
	/// </summary>
	public void SET_TARGET_FOR_PICK( int tMoveState, int tBonItem, int tBoItem, int tMyungItem, int tSinItem )
	{
		if ( ClientIndex != 0 )
		{
			mPickObjectSort = 0;
			mPickObjectServerIndex = 0;
			mPickObjectUniqueNumber = 0;

			return;
		}

		if ( AvatarInfo.mLifeInfo[ 1 ] <= 0 )
		{
			mPickObjectSort = 0;
			mPickObjectServerIndex = 0;
			mPickObjectUniqueNumber = 0;

			return;
		}

		int tLoop = 0;
		int tIndex = -1;

		int tItemSort = 0;

		float tObjectDist = 0.0f;
		float tDist = 0.0f;

		for ( tLoop = 0; tLoop < 100; ++tLoop )
		{
			// Mode 3 skips every item, so the pick target ends up cleared.
			if ( AvatarInfo.mCommunityObjectInfo[ 0 ] == 3 )
			{
				continue;
			}

			if ( InGameManager.Instance.Items[ tLoop ].mValidState == false )
			{
				continue;
			}

			if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 0 )
			{
				
			}
			else if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 1 )
			{
				if ( String.Compare( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerName, AvatarInfo.mAvatarName ) != 0 )
				{
					continue;
				}
			}
			else if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerType == 2 )
			{
				if ( String.Compare( InGameManager.Instance.Items[ tLoop ].ItemInfo.mOwnerName, AvatarInfo.mPartyName ) != 0 )
				{
					continue;
				}
			}
			else
			{
				continue;
			}

			// Index 1 (silver money) bypasses the category flags, and any category outside 1 to 4
			// is skipped.
			if ( InGameManager.Instance.Items[ tLoop ].ItemInfo.mITEM_FACTOR.mIndex == 1 )
			{
				
			}
			else
			{
				tItemSort = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA( InGameManager.Instance.Items[ tLoop ].ItemInfo.mITEM_FACTOR.mIndex );
				if ( tItemSort == 1 )
				{
					if ( tBonItem != 1 )
					{
						continue;
					}
				}
				else if ( tItemSort == 2 )
				{
					if ( tBoItem != 1 )
					{
						continue;
					}
				}
				else if ( tItemSort == 3 )
				{
					if ( tMyungItem != 1 )
					{
						continue;
					}
				}
				else if ( tItemSort == 4 )
				{
					if ( tSinItem != 1 )
					{
						continue;
					}
				}
				else
				{
					continue;
				}
			}

			// The inventory check runs before distance, so an item that would not fit is never
			// chosen, however close.
			if ( CHECK_INVENTORY_SPACE( InGameManager.Instance.Items[ tLoop ].ItemInfo.mITEM_FACTOR ) == false )
			{
				continue;
			}

			tObjectDist = Vector3.Distance( GetCoord1(), InGameManager.Instance.Items[ tLoop ].GetCoord1() );

			if ( tMoveState == 1 )
			{
				if ( tObjectDist > 3f )
				{
					continue;
				}
			}
			else
			{
				if ( tObjectDist > 15f )
				{
					continue;
				}
			}

			// Same nearest-first rule as the target scans: strictly farther items are skipped, and
			// on a tie the earlier item is kept.
			if ( tIndex != -1 && tDist < tObjectDist )
			{
				continue;
			}

			if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), InGameManager.Instance.Items[ tLoop ].GetCoord1() ) == false )
			{
				continue;
			}

			if ( tIndex == -1 )
			{
				tIndex = tLoop;

				tDist = tObjectDist;
			}
			else
			{
				if ( tObjectDist < tDist )
				{
					tIndex = tLoop;

					tDist = tObjectDist;
				}
			}
		}

		if ( tIndex == -1 )
		{
			mPickObjectSort = 0;
			mPickObjectServerIndex = 0;
			mPickObjectUniqueNumber = 0;
		}
		else
		{
			mPickObjectSort = 4;
			mPickObjectServerIndex = InGameManager.Instance.Items[ tIndex ].ObjectIndex;
			mPickObjectUniqueNumber = InGameManager.Instance.Items[ tIndex ].UniqueNumber;
		}
	}
}
