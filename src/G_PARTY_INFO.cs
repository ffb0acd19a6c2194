using UnityEngine;

/// <summary>
/// A party of up to five named members.
/// </summary>
[System.Serializable]
public struct G_PARTY_INFO
{
    public string mPartyName; // 파티 이름
    public int mMemberNum;
    public int mItemRule;  // 아이템 배분 규칙
    public int mSerachRule; // 탐색 규칙
    public string[] mMemberName;   // 멤버 이름

    /// <summary>
    /// Member names start empty, not null. The count and rules are not reset.
    /// </summary>
    public void Initialize()
    {
        mPartyName = string.Empty;  // 파티 이름
        mMemberName = new string[5];   // 멤버 이름
        for ( int i=0; i < 5; i++ )
        {
            mMemberName[i] = string.Empty;
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_PARTY_INFO tG_PARTY_INFO)
    {
        // mMemberNum is copied as is. The name loop always copies all five slots, whatever that
        // count is.
        mPartyName = tG_PARTY_INFO.mPartyName;  // 파티 이름
        mMemberNum = tG_PARTY_INFO.mMemberNum;
        mItemRule = tG_PARTY_INFO.mItemRule;  // 아이템 배분 규칙
        mSerachRule = tG_PARTY_INFO.mSerachRule; // 탐색 규칙
        for ( int i=0; i < 5; i++ )
        {
            mMemberName[i] = tG_PARTY_INFO.mMemberName[i];   // 멤버 이름
        }
    }
}
