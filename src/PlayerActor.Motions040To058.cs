/*
 * Drives the player actor's action states, one handler per action index held in
 * AvatarInfo.mG_ACTION_INFO.mIndex. Most handlers wait until TimeForMotion reaches the length of
 * the current clip, found through MotionToString on mHEAD's Animation. When ClientIndex is 0 they
 * then ask S02_NETWORK_OBJECT to send the next action, and they give up for this call if the send
 * returns false. Other clients skip the network step and switch locally. The jump handlers (51 to
 * 54) share mJumpPresentSpeed and move mCoord_1 through S04_UTILITY_OBJECT collision checks, while
 * the attack handlers (56, 57) use mHIT_STATE to report a single hit.
 */
using System;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour {
	//-----------------------------------------------------------------------------------------
	void A_040()
	{
		// The clip is looked up by the index that is still current, so the check below measures
		// the motion now playing, not the next one.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		// While the clip has time left, this call changes nothing, and the next call checks again.
		if(TimeForMotion < tClipTime)
		{
			//NOTHING..
			return;
		}

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// The integer Random.Range excludes its upper bound, so it draws 1 to 10 and hits 1
			// one time in ten. Only ClientIndex 0 rolls, and other clients always take the
			// level-based path below.
			if(UnityEngine.Random.Range(1, 11) == 1)
			{
				// Sends action 41 with both coordinate triples and zeroed extra fields. On false
				// the method returns with mIndex unchanged, so the next call, still past the clip
				// end, rolls again.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(41, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
																				  AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 
																				  0.0f, 0, 0, 0, 0) == false)
					return;

				// mIndex changes only after a successful send, so the local state matches what was
				// reported.
				AvatarInfo.mG_ACTION_INFO.mIndex = 41;
				// Non-idle transitions in this file use the flags (true, false, true, true), while
				// returns to the level idle use (true, false, false, false).
				PLAY_MOTION(true, false, true, true);
				// The early return keeps the code from falling through to the level-based
				// transition below.
				return;
			}
			else if(AvatarInfo.mLevel <= 112)
			{
				// Level ranges pick the index to send. For example, level 112 sends 2, 113 sends
				// 100, and 146 sends 101.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				// Levels 113 to 145 send action 100.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				// Levels above 145 send action 101.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
		}

		// Repeats the thresholds of the network branch. Both must change together, or this client
		// plays a different index from the one it sent.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		// Other clients reach this line directly once the clip ends, with no network call.
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_041()
	{
		// Same end-of-clip return as A_040, without the random branch.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}

		// Only ClientIndex 0 sends, and a failed send leaves the current motion in place for a
		// retry on a later call.
		if(ClientIndex == 0)
		{
			//-----------------------------------------------------
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
		}

		// Same 112 and 145 thresholds as the send above, so the played index matches the sent one.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_042()
	{
		// Waits for the current clip to finish before moving on to action 43.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// Action 43 is sent with only the front angle and mCoord_1.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(43, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
				return;
		}

		// Other clients skip the send and switch to 43 as soon as the clip ends.
		AvatarInfo.mG_ACTION_INFO.mIndex = 43;
		PLAY_MOTION(true, false, true, true);	}

	//-----------------------------------------------------------------------------------------
	void A_043()
	{
		// This handler does nothing on clients other than 0.
		if(ClientIndex != 0)
		{//NOTHING..
			return;
		}
		// Both outcomes leave the method, so only what INPUT_FOR_STOP does itself has any effect.
		// There is no clip check, so this handler never changes mIndex by itself.
		if(INPUT_FOR_STOP() == true)
		{//NOTHING..
			return;
		}
	}

	//-----------------------------------------------------------------------------------------
	void A_044()
	{
		// Same level-based return as A_041.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}

		// A false send leaves mIndex untouched, so the transition is retried on the next call.
		if(ClientIndex == 0)
		{
			//-----------------------------------------------------
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
		}

		// The local index comes from the same thresholds used for the send.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_045()
	{
		// Same level-based return as A_041.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}

		// The send happens first, and the local switch below runs only when it succeeds or when
		// ClientIndex is not 0.
		if(ClientIndex == 0)
		{
			//-----------------------------------------------------
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
		}

		// The thresholds must stay equal to those in the send branch above.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_046()
	{
		// Waits for the clip to end before returning to the weapon-dependent action.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}	
		//-----------------------------------------------------
		AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// The action index depends on the weapon. For example, mWeapon 1 gives 3 and mWeapon 2
			// gives 4.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
																						   AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
				return;
		}

		// Uses the same formula as the send, so both sides agree on the index.
		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		// The only transitions here with all four flags false are to this weapon-based action.
		PLAY_MOTION(false, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_047()
	{
		// Same level-based return as A_041.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}	

		// Only ClientIndex 0 reports the change, and a failed send aborts this call.
		if(ClientIndex == 0)
		{

			//-----------------------------------------------------
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
		}

		// The local index comes from the thresholds the send used.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_048()
	{
		// Waits for the clip before moving on to action 49.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// A false result keeps the current motion, and the send is tried again on a later
			// call.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(49, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
				return;
		}

		// Moves on to 49, whose handler only watches for stop input.
		AvatarInfo.mG_ACTION_INFO.mIndex = 49;
		PLAY_MOTION(true, false, true, true);
	}

	//-----------------------------------------------------------------------------------------
	void A_049()
	{
		// This handler does nothing on clients other than 0.
		if(ClientIndex != 0)
		{//NOTHING..
			return;
		}
		// Both outcomes return, so only what INPUT_FOR_STOP does itself matters. Nothing here
		// changes mIndex.
		if(INPUT_FOR_STOP() == true)
		{//NOTHING..
			return;
		}
	}

	//-----------------------------------------------------------------------------------------
	void A_050(float tTime)
	{
		// Fixed step of about 1/30 s. Long frames are split into steps of this size so each
		// collision check covers a short move.
		float tDeltaTime = 0.033333335f;
		// Time still to simulate, used up step by step. For example, tTime 0.08 runs two full
		// steps and then a final step of about 0.0133.
		float tPastTime = tTime;

		// The loop always ends in the else branch. A tTime of 1/30 or less runs only that branch,
		// as one step.
		while(true)
		{
			// Strictly greater, so a remainder equal to one step is handled by the final branch.
			if(tPastTime > tDeltaTime)
			{
				// mFront is in degrees, and 0.017453292 is pi/180. Sin gives x and cos gives z, so
				// 0 faces +z and 90 faces +x.
				Vector3 tCF_DIR = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tCF_POS = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				// The step length is mSpeed times the step time. The y value here is not used,
				// because the height comes from the utility object.
				Vector3 tCT_POS = tCF_POS + tCF_DIR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime;

				// mIS_MOVABLE and mY_COORD are read right after this call, so the call must come
				// first.
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tCF_POS, tCT_POS);
				// When the move is refused, the position stays put but the step's time is still
				// used up.
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tCT_POS.x;
					// Height is taken from the utility object's result, not from the straight-line
					// target.
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tCT_POS.z;
				}	

				// Reduces the remainder, which ends the loop once it drops to one step or less.
				tPastTime -= tDeltaTime;
			}
			else
			{
				// The final step uses the leftover time instead of the fixed step.
				Vector3 tCF_DIR = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tCF_POS = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				// Moves by the remainder. With the 0.08 example, that is mSpeed times about
				// 0.0133.
				Vector3 tCT_POS = tCF_POS + tCF_DIR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPastTime;

				// Same check-then-read order as the full-step branch.
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tCF_POS, tCT_POS);
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tCT_POS.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tCT_POS.z;
				}	
				// The only exit from the loop.
				break;
			}
		}
		//--------------------------------------------------------
		if(ChangeSwimMOVEState() == true)
		{//MOVING ACTION CANCELING..
			// The swim check runs first, so when it reports true, INPUT_FOR_MOVE is not called
			// this time.
			return;
		}

		// Both checks only return early, and the method ends after them, so they act through their
		// own side effects.
		if(INPUT_FOR_MOVE() == true)
		{//MOVING ACTION CANCELING..
			return;
		}
	}

	//-----------------------------------------------------------------------------------------
	void A_051()
	{
		// Waits for the take-off clip before starting the rise.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}	

		// Sets the initial upward speed to 50 plus half the horizontal speed. For example, mSpeed
		// 20 gives 60.
		mJumpPresentSpeed = 50.0f + AvatarInfo.mG_ACTION_INFO.mSpeed * 0.5f;
		// Switches to 52, whose handler uses mJumpPresentSpeed.
		AvatarInfo.mG_ACTION_INFO.mIndex = 52;
		PLAY_MOTION(true, false, true, true);	}

	//-----------------------------------------------------------------------------------------
	void A_052(float tTime)
	{
		// The upward speed drops by 50 per second. From 60 it reaches 0 after 1.2 s.
		mJumpPresentSpeed -= 50.0f * tTime;
		// Clamped so a long frame cannot make the rise negative.
		if(mJumpPresentSpeed < 0.0f) mJumpPresentSpeed = 0.0f;

		Vector3 tCF_DIR = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
		Vector3 tCF_POS = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		// Horizontal movement follows mFront and mSpeed, as in A_050.
		Vector3 tCT_POS = tCF_POS + tCF_DIR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
		// The height is replaced by a rise of speed times time. For example, 55 at tTime 0.1 rises
		// by 5.5.
		tCT_POS.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] + mJumpPresentSpeed * tTime; 

		//----------------------------------------------------
		bool tCheck = S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tCF_POS, tCT_POS);
		// Commits the move only when the jump check allows it.
		if(tCheck == true)
		{
			// Writes back all three axes, including the new height.
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tCT_POS.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tCT_POS.y; 
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tCT_POS.z;

			// Keeps rising on later calls while upward speed is left.
			if(mJumpPresentSpeed > 0.0f) return;

			// At the top of the arc, switches to 53.
			AvatarInfo.mG_ACTION_INFO.mIndex = 53;
		}
		else
		{
			// When blocked, both speeds are zeroed. The zero mSpeed persists, so the fall that
			// follows is straight down.
			mJumpPresentSpeed = 0.0f;
			AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;

			// Goes straight to the fall, skipping 53.
			AvatarInfo.mG_ACTION_INFO.mIndex = 54;
		}

		// Reached at the top of the arc or when the path is blocked.
		PLAY_MOTION(true, false, true, true);
	}

	//-----------------------------------------------------------------------------------------
	void A_053()
	{
		// Waits for this clip to end before falling.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}	

		// Moves on to 54, the falling handler.
		AvatarInfo.mG_ACTION_INFO.mIndex = 54;
		PLAY_MOTION(true, false, true, true);	
	}

	//-----------------------------------------------------------------------------------------
	void A_054(float tTime)
	{
		// The fall speed grows by 50 per second, starting from whatever 52 left, which is 0.
		mJumpPresentSpeed += 50.0f * tTime;

		//-----------------------------------------------------
		Vector3 tCF_DIR = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
		// Both positions are taken from mCoord_1 before this step moves anything.
		Vector3 tCF_POS = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		// Horizontal movement continues at mSpeed during the fall.
		Vector3 tCT_POS = tCF_POS + tCF_DIR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
		// Moves down by fall speed times time. For example, 10 at tTime 0.1 drops by 1.
		tCT_POS.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] - mJumpPresentSpeed * tTime;

		//-----------------------------------------------------
		bool tCheck = S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tCF_POS, tCT_POS);
		// While the step is allowed, the position is committed and the fall goes on.
		if(tCheck == true)
		{
			// Commits the step and returns without changing the motion.
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tCT_POS.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tCT_POS.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tCT_POS.z;
			// The fall continues on later calls.
			return;
		}
		else
		{
			// On the first blocked step with horizontal speed, the speed is zeroed and the call
			// ends. The next call then retries straight down.
			if(AvatarInfo.mG_ACTION_INFO.mSpeed != 0.0f)
			{
				// The index stays 54, so the next call retries the drop with no horizontal
				// movement.
				AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
				return;
			}

			// Resets the target to the current position before probing downward.
			tCT_POS.x = tCF_POS.x;
			tCT_POS.y = tCF_POS.y;
			tCT_POS.z = tCF_POS.z;

			// Lowers the target 0.01 at a time, committing each allowed probe. The loop ends only
			// at the first blocked probe, leaving the actor within 0.01 of the surface.
			while(true)
			{
				// The start point stays fixed at tCF_POS, so each probe checks the whole drop from
				// there.
				tCT_POS.y -= 0.01f;
				tCheck = S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tCF_POS, tCT_POS);
				if(tCheck == true)
				{
					// Keeps the lowest allowed probe found so far.
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tCT_POS.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tCT_POS.y;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tCT_POS.z;
				}
				else break;
			}

			//Check To Drop Into The Water..
			if(S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()) == true)
			{
				// A landing in water switches to index 109 and plays UI sound 401 instead of the
				// normal landing.
				AvatarInfo.mG_ACTION_INFO.mIndex = 109;	//SWIM_IDLE..
				S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(401);
			}
			else AvatarInfo.mG_ACTION_INFO.mIndex = 55;
		}
		// Reached only on landing. Afterwards the landed position is stored in
		// mAUTO_HUNT_POST_COORD.
		PLAY_MOTION(true, false, true, true);
		//--------------------------------------------------------
		mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
	}

	//-----------------------------------------------------------------------------------------
	void A_055()
	{
		// While the landing clip plays, this handler checks for stop input.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		// Both inner outcomes return, so the input check acts only through its own side effects.
		if(TimeForMotion < tClipTime)
		{//NOTHING..
			// Only ClientIndex 0 checks input during the landing clip.
			if(ClientIndex == 0)
			{
				if(INPUT_FOR_STOP() == true)
				{//NOTHING..
					// Both paths return here, so the landing clip keeps playing.
					return;
				}
			}

			// Other clients only wait for the clip to end.
			return;
		}	

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// Same weapon-based send as A_046, but mSkillIndex is not cleared here.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
																						   AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
				return;
		}

		// For example, mWeapon 3 gives index 5.
		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		// Returns to the weapon action with all flags false, as A_046 does.
		PLAY_MOTION(false, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_056()
	{
		// Until the clip ends, this handler faces the target and may report a hit.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		// While the clip plays, mFront is recomputed toward the target on each call.
		if(TimeForMotion < tClipTime)
		{
			//--------------------------------------------------------------------------------
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// Only ClientIndex 0 reports hits.
			if(ClientIndex == 0)
			{
				// mHIT_STATE makes the hit a one-off, and this method never clears it.
				if(!mHIT_STATE)
				{
					// The hit is sent once the motion is past 0.533 s.
					if(TimeForMotion > 0.53333336f)
					{
						// Set before the send, so later calls in the same clip skip it even if
						// T_HIT has side effects.
						mHIT_STATE = true;
						S02_NETWORK_OBJECT.Instance.T_HIT(1, 
													AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 
													AvatarInfo.mG_ACTION_INFO.mIndex, 
													AvatarInfo.mG_ACTION_INFO.mSkillIndex);
					}
				}
			}
			//--------------------------------------------------------------------------------
			return;
		}

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// After the clip, the actor returns to the idle chosen by level. A failed send returns
			// before the target is touched.
			if(AvatarInfo.mLevel <= 112)
			{
				// Levels up to 112 send action 2.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				// Levels 113 to 145 send action 100.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				// Levels above 145 send action 101.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}

			// Only a target of sort 2 is dropped here. Any other target stays selected.
			if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)	//DEAD_BODY..
			{
				// Reached only after a successful send.
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			// The skill index is cleared only on ClientIndex 0.
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		}

		// The local switch uses the same thresholds as the send.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		// Other clients reach this line without clearing the target or skill.
		PLAY_MOTION(true, false, false, false);}

	//-----------------------------------------------------------------------------------------
	void A_057()
	{
		// Same aim-and-hit pattern as A_056, with its own hit time.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		// While the clip plays, the actor keeps turning toward the target.
		if(TimeForMotion < tClipTime)
		{
			//--------------------------------------------------------------------------------
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
									   AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// Only ClientIndex 0 reports hits.
			if(ClientIndex == 0)
			{
				// mHIT_STATE limits each clip to one T_HIT.
				if(!mHIT_STATE)
				{
					// Here the hit is sent once the motion is past 0.467 s.
					if(TimeForMotion > 0.46666667f)
					{
						// Set first so the hit is not sent again during this clip.
						mHIT_STATE = true;
						S02_NETWORK_OBJECT.Instance.T_HIT(1, 
													AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
													AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 
													AvatarInfo.mG_ACTION_INFO.mIndex, 
													AvatarInfo.mG_ACTION_INFO.mSkillIndex);
					}
				}
			}
			//--------------------------------------------------------------------------------
			return;
		}

		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// Same level-based idle send as A_056.
			if(AvatarInfo.mLevel <= 112)
			{
				// Levels up to 112 send action 2.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				// Levels 113 to 145 send action 100.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}
			else
			{
				// Levels above 145 send action 101.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
					return;
			}

			// Unlike A_056, the target is cleared for every sort, not just sort 2.
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
		}

		// The local switch uses the same thresholds as the send.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{	
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		// Returns to the level-based idle.
		PLAY_MOTION(true, false, false, false);	}

	//-----------------------------------------------------------------------------------------
	void A_058()
	{
		// Waits for the clip to end before moving on to action 59.
		float tClipTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

		if(TimeForMotion < tClipTime)
		{//NOTHING..
			return;
		}	
		//-----------------------------------------------------
		if(ClientIndex == 0)
		{
			// A false result aborts and keeps the current motion for a retry.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(59, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
				return;
		}

		// Other clients switch to 59 without any network call.
		AvatarInfo.mG_ACTION_INFO.mIndex = 59;
		// Uses the same flags as the other non-idle transitions in this file.
		PLAY_MOTION(true, false, true, true);
	}
}
