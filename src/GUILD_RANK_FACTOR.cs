using UnityEngine;

/// <summary>
/// One guild row of the ranking table.
/// </summary>
[System.Serializable]
public struct GUILD_RANK_FACTOR
{
    public string mGuildName;   // 길드 이름
    public int mMarkSort;    // 길드 마크 타입
    public int mMarkColor;  // 길드 마크 색갈
    public int mTribe;  // 길드 소속
    public int mFoundation;    // 길드 창설 일자
    public string mMaster;  // 길드 마스터

    public int mGrade;   // 길드 랭크
    public int mPerson;  // 멤버 구성원 수
    public int mScore;  // 길드 점수

    /// <summary>
    /// Sets both strings to empty so readers never see null. The numeric fields are not touched.
    /// </summary>
    public void Initialize()
    {
        mGuildName = string.Empty;    // 길드 이름
        mMaster = string.Empty;  // 길드 마스터
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(GUILD_RANK_FACTOR tGUILD_RANK_FACTOR)       
    {
        // Copies all nine fields. There are no arrays here, so the copy never shares state with
        // the source.
        mGuildName = tGUILD_RANK_FACTOR.mGuildName;   // 길드 이름
        mMarkSort = tGUILD_RANK_FACTOR.mMarkSort;    // 길드 마크 타입
        mMarkColor = tGUILD_RANK_FACTOR.mMarkColor;  // 길드 마크 색갈
        mTribe = tGUILD_RANK_FACTOR.mTribe;  // 길드 소속
        mFoundation = tGUILD_RANK_FACTOR.mFoundation;    // 길드 창설 일자
        mMaster = tGUILD_RANK_FACTOR.mMaster;  // 길드 마스터

        mGrade = tGUILD_RANK_FACTOR.mGrade;   // 길드 랭크
        mPerson = tGUILD_RANK_FACTOR.mPerson;  // 멤버 구성원 수
        mScore = tGUILD_RANK_FACTOR.mScore;  // 길드 점수
    }
}
