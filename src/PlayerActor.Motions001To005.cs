using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Appearing (action 1, the spawn effect plays with it). After its clip, this client reports
	/// and switches to the weapon's idle action, 3 + (mWeapon - 1), as A_099 does after a landing;
	/// a failed send leaves the state so it is retried next frame.
	/// </summary>
	void A_001()
	{
		AnimationClip tCUR_AC = mHEAD.GetComponent<Animation>().GetClip( MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex) );
		float tPLAY_SECOND = tCUR_AC.length;

		if( TimeForMotion < tPLAY_SECOND )
		{
			return;
		}

		if( 0 == ClientIndex )
		{
			if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + ( AvatarInfo.mWeapon - 1 ), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );

		PLAY_MOTION(true, false, false, false);
	}

	/// <summary>
	/// Idle by level band (actions 2, 100 and 101 all come here): the idle handler A_100.
	/// </summary>
	void A_002()
	{
		A_100();
	}

	/// <summary>
	/// Idle with weapon 1 (action 3), the same idle handler; its service motion 10 (sent after
	/// 10 s by A_100) comes back here through A_010.
	/// </summary>
	void A_003()
	{
		A_100();
	}

	/// <summary>
	/// Idle with weapon 2 (action 4); service motion 11, back through A_011.
	/// </summary>
	void A_004()
	{
		A_100();
	}

	/// <summary>
	/// Idle with weapon 3 (action 5); service motion 12, back through A_012.
	/// </summary>
	void A_005()
	{
		A_100();
	}
}
