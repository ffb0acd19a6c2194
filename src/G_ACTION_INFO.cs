using UnityEngine;

/// <summary>
/// One action state: its index, facing, two three-component coordinates, speed, skill and target.
/// </summary>
[System.Serializable]
public struct G_ACTION_INFO
{
    public int mIndex;  // 동작 ( ActionIndex )
    public float mFront;    // 전방 각도
    public float[] mCoord_1;  // 지형 좌표
    public float[] mCoord_2;  // 지형 좌표

    public float mSpeed;    // 이동 속도
    public int mSkillIndex; // 스킬 인덱스

    // 대상의 정보
    public int mTargetObjectSort;    // 대상 객체 종류
    public int mTargetObjectServerIndex; // 대상 서버 인덱스
    public int mTargetObjectUniqueNumber;   // 대상 일련 번호

    /// <summary>
    /// Only the index and the two coordinate arrays are reset. Each coordinate array has three
    /// floats, all zero.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;  // 동작 ( ActionIndex )
        mCoord_1 = new float[3];  // 지형 좌표
        mCoord_2 = new float[3];  // 지형 좌표
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_ACTION_INFO tG_ACTION_INFO)
    {
        // Requires both actions to have their coordinate arrays allocated.
        mIndex = tG_ACTION_INFO.mIndex;  // 동작 ( ActionIndex )
        mFront = tG_ACTION_INFO.mFront;    // 전방 각도

        // Copies exactly three components per coordinate. Longer arrays are not fully copied, and
        // shorter ones throw.
        mCoord_1[0] = tG_ACTION_INFO.mCoord_1[0];  // 지형 좌표
        mCoord_1[1] = tG_ACTION_INFO.mCoord_1[1];  // 지형 좌표
        mCoord_1[2] = tG_ACTION_INFO.mCoord_1[2];  // 지형 좌표
        mCoord_2[0] = tG_ACTION_INFO.mCoord_2[0];  // 지형 좌표
        mCoord_2[1] = tG_ACTION_INFO.mCoord_2[1];  // 지형 좌표
        mCoord_2[2] = tG_ACTION_INFO.mCoord_2[2];  // 지형 좌표
        mSpeed = tG_ACTION_INFO.mSpeed;    // 이동 속도
        mSkillIndex = tG_ACTION_INFO.mSkillIndex; // 스킬 인덱스

        // 대상의 정보
        mTargetObjectSort = tG_ACTION_INFO.mTargetObjectSort;    // 대상 객체 종류
        mTargetObjectServerIndex = tG_ACTION_INFO.mTargetObjectServerIndex; // 대상 서버 인덱스
        mTargetObjectUniqueNumber = tG_ACTION_INFO.mTargetObjectUniqueNumber;   // 대상 일련 번호
    }
}
