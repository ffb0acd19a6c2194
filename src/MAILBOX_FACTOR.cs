using UnityEngine;

/// <summary>
/// One mail entry: text plus an attached item index, quantity and period.
/// </summary>
[System.Serializable]
public struct MAILBOX_FACTOR
{
    public int mTime;   // 시간
    public string mTitle;    // 제목
    public string mContent;  // 내용
    public int mIndex;  // 아이템 인덱스
    public int mQuantity; // 아이템 수량
    public int mPeriod;    // 기간

    /// <summary>
    /// Clears time and text only. The item index, quantity and period stay as they were.
    /// </summary>
    public void Initialize()
    {
        mTime = 0;   // 시간
        mTitle = string.Empty;    // 제목
        mContent = string.Empty;  // 내용
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(MAILBOX_FACTOR tMAILBOX_FACTOR)
    {
        // The strings are shared references, which is harmless because strings are immutable.
        mTime = tMAILBOX_FACTOR.mTime;   // 시간
        mTitle = tMAILBOX_FACTOR.mTitle;    // 제목
        mContent = tMAILBOX_FACTOR.mContent;  // 내용
        mIndex = tMAILBOX_FACTOR.mIndex;  // 아이템 인덱스
        mQuantity = tMAILBOX_FACTOR.mQuantity; // 아이템 수량
        mPeriod = tMAILBOX_FACTOR.mPeriod;    // 기간
    }
}
