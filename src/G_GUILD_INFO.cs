using UnityEngine;

/// <summary>
/// Guild record with 50 member slots, 2 alliance slots, 2 war slots and 3 enemy slots.
/// </summary>
[System.Serializable]
public struct G_GUILD_INFO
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

    public string mNotice; // 길드 공고문
    public string[] mMemberName;   // 멤버 이름
    public int[] mMemberRole;   // 멤버 직위

    public int mDemandPowerTime;    // 처음 요구한 시간

    public string mPowerInfo;  // 길드장, 부족장, 연합장

    // 동맹 정보
    public string[] mAlliance;  // 동맹 정보

    public int mDemandWarTime;  // 선전 포고 요구한 시간
    public int mAnswerWarTime; // 요구에 대한 응답 시간
    public int mEngageWarTime;  // 전쟁 가능한 시점

    // 전쟁중 정보
    public string[] mWarInfo;  // 전쟁중 정보

    // 적대 정보
    public string[] mEnemy;  // 숙적 정보

    /// <summary>
    /// Every string and string array entry is set to empty. Member roles start at zero, but scalar
    /// numbers are left untouched.
    /// </summary>
    public void Initialize()
    {
        mGuildName = string.Empty;    // 길드 이름
        mMaster = string.Empty;  // 길드 마스터
        mNotice = string.Empty; // 길드 공고문
        // The names and roles are two parallel arrays of 50, where index i in each refers to the
        // same member.
        mMemberName = new string[50];   // 멤버 이름
        for ( int i=0; i < 50; i++ )
        {
            mMemberName[i] = string.Empty;
        }
        mMemberRole = new int[50];   // 멤버 직위

        mPowerInfo = string.Empty;  // 길드장, 부족장, 연합장

        // 동맹 정보
        mAlliance = new string[2];  // 동맹 정보
        for ( int i=0; i < 2; i++ )
        {
            mAlliance[i] = string.Empty;
        }

        // 전쟁중 정보
        mWarInfo = new string[2];  // 전쟁중 정보
        for ( int i=0; i < 2; i++ )
        {
            mWarInfo[i] = string.Empty;
        }

        // 적대 정보
        mEnemy = new string[3];  // 숙적 정보
        for ( int i=0; i < 3; i++ )
        {
            mEnemy[i] = string.Empty;
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_GUILD_INFO tG_GUILD_INFO)
    {
        // Needs Initialize on both records first, because every array is copied into existing
        // storage.
        mGuildName = tG_GUILD_INFO.mGuildName;    // 길드 이름
        mMarkSort = tG_GUILD_INFO.mMarkSort;   // 길드 마크 타입
        mMarkColor = tG_GUILD_INFO.mMarkColor;  // 길드 마크 색갈
        mTribe = tG_GUILD_INFO.mTribe;  // 길드 소속
        mFoundation = tG_GUILD_INFO.mFoundation;    // 길드 창설 일자
        mMaster = tG_GUILD_INFO.mMaster;  // 길드 마스터
        mGrade = tG_GUILD_INFO.mGrade; // 길드 랭크
        mPerson = tG_GUILD_INFO.mPerson;  // 멤버 구성원 수
        mScore = tG_GUILD_INFO.mScore;  // 길드 점수
        mNotice = tG_GUILD_INFO.mNotice; // 길드 공고문
        // Names and roles are copied in separate loops with the same bound of 50, which keeps the
        // parallel arrays aligned.
        for ( int i=0; i < 50; i++ )
        {
            mMemberName[i] = tG_GUILD_INFO.mMemberName[i]; //  멤버 이름
        }
        for ( int i=0; i < 50; i++ )
        {
            mMemberRole[i] = tG_GUILD_INFO.mMemberRole[i]; // 멤버 직위 
        }

        mDemandPowerTime = tG_GUILD_INFO.mDemandPowerTime;    // 처음 요구한 시간

        mPowerInfo = tG_GUILD_INFO.mPowerInfo;  // 길드장, 부족장, 연합장

        // 동맹 정보
        for ( int i=0; i < 2; i++ )
        {
            mAlliance[i] = tG_GUILD_INFO.mAlliance[i];  // 동맹 정보
        }

        mDemandWarTime = tG_GUILD_INFO.mDemandWarTime;  // 선전 포고 요구한 시간
        mAnswerWarTime = tG_GUILD_INFO.mAnswerWarTime; // 요구에 대한 응답 시간
        mEngageWarTime = tG_GUILD_INFO.mEngageWarTime;  // 전쟁 가능한 시점

        // 전쟁중 정보
        for ( int i=0; i < 2; i++ )
        {
            mWarInfo[i] = tG_GUILD_INFO.mWarInfo[i];  // 전쟁중 정보
        }

        // 적대 정보
        for ( int i=0; i < 3; i++ )
        {
            mEnemy[i] = tG_GUILD_INFO.mEnemy[i];  // 숙적 정보
        }
    }
}
