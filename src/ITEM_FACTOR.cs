using UnityEngine;

/// <summary>
/// One item instance, carrying a fixed five-entry socket array.
/// </summary>
[System.Serializable]
public struct ITEM_FACTOR
{
    public int mIndex;   // 인덱스
    public int mDuplication;    // 중복 수치
    public int mImprove;    // 개선 인덱스
    public int mMelt;   // 용해 인덱스
    public int mSocketNumber;    // 소켓 개수
    public int[] mSocketInfo;  // 소켓 정보
    public int mExperience;   // 경험치

    /// <summary>
    /// Allocates a fresh five-int socket array with all values zero, and resets the index. Other
    /// fields stay as they were.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;   // 인덱스
        mSocketInfo = new int[5];  // 소켓 정보
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(ITEM_FACTOR tITEM_FACTOR)
    {
        // Copies values into this item's own socket array. Both items must have been initialized,
        // or the indexing throws.
        mIndex = tITEM_FACTOR.mIndex;   // 인덱스
        mDuplication = tITEM_FACTOR.mDuplication;    // 중복 수치
        mImprove = tITEM_FACTOR.mImprove;    // 개선 인덱스
        mMelt = tITEM_FACTOR.mMelt;   // 용해 인덱스
        mSocketNumber = tITEM_FACTOR.mSocketNumber;    // 소켓 개수
        // Copies exactly five slots whatever mSocketNumber says, so the socket array must keep
        // length five.
        mSocketInfo[0] = tITEM_FACTOR.mSocketInfo[0];  // 소켓 정보
        mSocketInfo[1] = tITEM_FACTOR.mSocketInfo[1];  // 소켓 정보
        mSocketInfo[2] = tITEM_FACTOR.mSocketInfo[2];  // 소켓 정보
        mSocketInfo[3] = tITEM_FACTOR.mSocketInfo[3];  // 소켓 정보
        mSocketInfo[4] = tITEM_FACTOR.mSocketInfo[4];  // 소켓 정보
        mExperience = tITEM_FACTOR.mExperience;   // 경험치
    }
}
