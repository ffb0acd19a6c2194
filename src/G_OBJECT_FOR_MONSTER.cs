using UnityEngine;

/// <summary>
/// A monster in the world: its index, invincibility state, action and life.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_MONSTER
{
    public int mIndex;   // 몬스터 인덱스
    public int[] mInvincibilityState;  // 무적 상태 : 0, 잔여 시간
    public G_ACTION_INFO mG_ACTION_INFO;    // 행동 정보
    public int[] mLifeInfo;  // 생명력 정보
    /// <summary>
    /// Allocates the two-int invincibility and life arrays that Assign indexes.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;   // 몬스터 인덱스
		
		// 무적 상태
		mInvincibilityState = new int[2];  // 무적 상태, 잔여 시간
		
        // 행동 정보
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();

        // 생명력
        mLifeInfo = new int[2];  // 생명력 정보
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
    {
        // Both monsters must be initialized, because the two-int arrays and action coordinates are
        // copied into existing storage.
        mIndex = tG_OBJECT_FOR_MONSTER.mIndex;  // 몬스터 인덱스

        // 무적 상태
        mInvincibilityState[0] = tG_OBJECT_FOR_MONSTER.mInvincibilityState[0];  // 무적 상태
        mInvincibilityState[1] = tG_OBJECT_FOR_MONSTER.mInvincibilityState[1];  // 무적 상태

        // 행동 정보
        mG_ACTION_INFO.Assign(tG_OBJECT_FOR_MONSTER.mG_ACTION_INFO);

        // 생명력
        mLifeInfo[0] = tG_OBJECT_FOR_MONSTER.mLifeInfo[0];  // 생명력 정보
        // Index 1 is copied along with index 0. Per the avatar convention, that is current and
        // maximum life.
        mLifeInfo[1] = tG_OBJECT_FOR_MONSTER.mLifeInfo[1];  // 생명력 정보
    }
}
