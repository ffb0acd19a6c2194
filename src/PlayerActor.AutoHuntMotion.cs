/*
 * Once the current clip has played out, picks the next auto-hunt motion index from the avatar
 * level, sends it over the network first when ClientIndex is 0, then plays it and stores the
 * action coordinates.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	void PlayNextAutoHuntMotion ()
	{
		float motionLength = mHEAD.GetComponent<Animation> ().GetClip (MotionToString (AvatarInfo.mG_ACTION_INFO.mIndex)).length;
		// Returns until TimeForMotion reaches the clip length of the current index.
		if (TimeForMotion < motionLength)
		{
			return;
		}
		// Only client index 0 sends the action first; a false result returns before the local
		// index changes.
		if (ClientIndex == 0)
		{
			if (AvatarInfo.mLevel <= 112)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
			}
			else if (AvatarInfo.mLevel <= 145)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
			}
			else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2 (101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
			{
				return;
			}
		}
		// Level 112 or below gives 2, 113 to 145 gives 100, and higher gives 101, so level 130
		// plays 100.
		if (AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else
		{
			if (AvatarInfo.mLevel <= 145)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 100;
			}
			else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 101;
			}
		}
		PLAY_MOTION (true, false, false, false);
		// Keeps mCoord_1 as a Vector3 once the new motion has started.
		mAUTO_HUNT_POST_COORD = new Vector3 (AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
	}
}
