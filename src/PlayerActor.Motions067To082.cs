/*
 * Sixteen state handlers on the player avatar finish one ranged attack and then return the avatar
 * to a motion picked by its weapon. Each reads the length of the clip for the current mIndex from
 * the head's Animation component. While TimeForMotion is below that length, each keeps turning the
 * shared mFront toward the stored target, and client index 0 also runs hit processing. Once the
 * clip has run, client index 0 sends the next action to the server and stays in this state if the
 * send fails; after a successful send it clears a sort-2 target and the skill index. On success,
 * and on every other client, mIndex is then set to 3 + (mWeapon - 1) and PLAY_MOTION starts it;
 * the handlers differ only in the third argument to PROCESS_FOR_SKILL_ATTACK_HIT, which is true in
 * A_068, A_073 and A_078.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour {

	//원거리 무기 1 타-1 후
	private void A_067() {
		// The clip is looked up by the name MotionToString returns for the current mIndex, so the
		// length is that of the motion now playing. If no clip has that name, GetClip returns null
		// and reading length throws, so each mIndex that reaches this handler needs a matching
		// clip on mHEAD.
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// GET_FRONT_ANGLE gets the old front value plus the target's sort, server index and
			// unique number, and its result replaces mFront. The last value computed in this
			// branch is the one the send below reports.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Only client index 0 runs hit processing, and it does so with mSkillIndex still
				// set, because the skill index is cleared only after the clip ends. Here both
				// flags are false.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// A failed send returns before mIndex, the target or the skill index changes.
					// A later call still finds the clip over and tries the same send again.
					return;
				}

				// Only a target of sort 2 is dropped. Targets of any other sort keep their sort,
				// server index and unique number into the next motion.
				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// The skill index is cleared only after the send succeeds, so the hit calls and
				// the packet above all saw the old value.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// Worked example: mWeapon 1 gives 3 + (1 - 1) = 3, and mWeapon 2 gives 3 + (2 - 1) =
			// 4. This is the same index the send above reported, so the local motion and the
			// reported action match.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-1 후
	private void A_068() {
		// Same timing rule as A_067: this state lasts exactly as long as the clip named for the
		// current mIndex.
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Unlike A_067, the third flag is true here. A_073 and A_078 are the other
				// handlers that pass true; the rest pass false.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// A false return here keeps this handler active, so the index-0 avatar stays
					// at the end of this motion until the send succeeds.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// Clients other than index 0 come here as soon as the clip ends, without sending or
			// clearing anything, so their target and skill index keep whatever values they already
			// hold.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-2 후
	private void A_069() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// The facing is recomputed on each call while the clip runs, not only once, so a
			// target that moves during the motion is still tracked.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags are false for this handler, the same as in A_067.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// The packet's first argument is the motion index chosen below, sent together
					// with mFront and the three mCoord_1 values.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					// Resetting all three target fields together keeps sort, server index and
					// unique number from pointing at different objects.
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// PLAY_MOTION is called only after mIndex changes, so it starts the weapon-based
			// motion rather than replaying this one.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-2 후
	private void A_070() {
		// The same clip lookup is done on each call, so a clip with a different length for this
		// mIndex changes how long the handler waits.
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Hit processing is done only on client index 0; other clients only turn to face
				// the target during the motion.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Returning here also skips PLAY_MOTION, so the expired clip is not restarted
					// until a send succeeds.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// For mWeapon 2 this sets mIndex to 4, matching the value sent to the server just
			// before.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-3 후
	private void A_071() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// mFront is both passed in and overwritten, so GET_FRONT_ANGLE gets the previous
			// call's result each time.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Because nothing changes on failure, the send is repeated on every later call
					// until it succeeds, and each attempt sends the current mFront and
					// coordinates.
					return;
				}

				// A sort-2 target is cleared only on client index 0 and only after a successful
				// send.
				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// All handlers in this group end in the same motion, chosen by mWeapon alone.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-3 후
	private void A_072() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Flags as in A_067: both false.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Any change made later in this branch runs only after the server send has
					// succeeded.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// With the skill index reset, the next motion does not carry over this skill.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// For mWeapon 1 the result is 3; the hit-processing flag has no effect on which motion
			// follows.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-4 후
	private void A_073() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// While the clip has time left, only mFront changes and, on client 0, hits are
			// processed; mIndex is left alone.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Third flag true, as in A_068 and A_078.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// The early return leaves the target in place, so facing and any retry still
					// use it.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// Client 0 reaches this only after its send succeeded and the clean-up ran; other
			// clients reach it without either step.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-4 후
	private void A_074() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// Facing is updated on every client, not only client 0, so remote avatars also turn
			// toward the target.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false here.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// No clean-up runs before a successful send, so a retry sends the same motion
					// index.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// Once mIndex changes, any later call to this handler reads the new motion's clip.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-5 후
	private void A_075() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// The loop ends once TimeForMotion is no longer below the clip length; equality
			// already counts as finished.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Hit processing runs on each call while the clip plays, with both flags false.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Returning here keeps all the state that the next attempt needs.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					// Sort 2 is the only sort reset here; for sort 2 all three fields become 0.
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// 3 + (mWeapon - 1) equals mWeapon + 2, so the motion index follows the weapon number
			// one for one.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-5 후
	private void A_076() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// Targets of sort 2 that are still set keep steering mFront until the clip ends.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false, the same as in the other odd-numbered handlers except A_073.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Only client 0 can be held in this state by a failed send.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// Clearing the skill index comes last in client 0's clean-up, after the target
				// reset.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// The new motion is started on every client that reaches this point.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-6 후
	private void A_077() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// Same target fields feed the facing here as in the other handlers, so each handler
			// turns the same way toward a given target.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false for this handler.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// A failed send returns without playing anything new.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// Reset only after the send, so the packet was built while the skill was still
				// active.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// With mWeapon 2 the next motion index is 4.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-6 후
	private void A_078() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// Facing follows the stored target while the clip runs.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Third flag true, the last of the three handlers that pass it.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// The state stays as it is until the send succeeds.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// The motion index sent and the one set here are computed the same way, so they match.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-7 후
	private void A_079() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// mFront is updated only while the clip has time left; after that the last value is
			// kept and sent.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// A failure returns early and leaves mIndex on this motion.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// With mWeapon 1 the next motion index is 3.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-7 후
	private void A_080() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// GET_FRONT_ANGLE's result replaces mFront on every client.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false for this handler.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Nothing is reset before a successful send.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// The skill index goes back to 0 before the next motion starts.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// PLAY_MOTION starts the motion chosen by mWeapon.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 1 타-8 후
	private void A_081() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// Facing is recomputed from the stored target while the clip plays.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false here.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// Failure keeps this handler active for another attempt.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// For mWeapon 1 this is motion 3, for mWeapon 2 motion 4.
			PLAY_MOTION (true, false, false, false);
		}
	}

	//원거리 무기 2 타-8 후
	private void A_082() {
		float motion_time = this.mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		if (TimeForMotion < motion_time) {
			// This is the last handler in the group, with the same timing and facing steps as
			// A_067.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE (AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0) {
				// Both flags false, like A_067.
				PROCESS_FOR_SKILL_ATTACK_HIT (AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		} else {
			//선행조건 : 몸이 돌아가는 시간이 흐를때까지 대기한다.
			if (ClientIndex == 0) {
				//패킷교환
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					// A failed send keeps every field as it was, so a later call repeats this
					// whole branch.
					return;
				}

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
				{
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				}

				// After the send and the target reset, the skill index is cleared, as in every
				// handler above.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			//성공 : 모션 1/2로
			AvatarInfo.mG_ACTION_INFO.mIndex = (3 + (AvatarInfo.mWeapon - 1));
			// Every handler in this group hands over to the same weapon-based motion at this
			// point.
			PLAY_MOTION (true, false, false, false);
		}
	}
}
