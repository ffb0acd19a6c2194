using UnityEngine;

/// <summary>
/// Account record that owns a fixed mailbox of 50 entries.
/// </summary>
[System.Serializable]
public struct G_MEMBER_INFO
{
    public int mIDType;   // ID 타입 ( IDType )
    public string mID;    // ID
    public int mBlockType;  // 차단 타입 ( BlockType )
    public int mBlockInfo;  // 차단 정보 ( 남아 있는 시점 )

    public int mAdminState;   // 관리자 상태 ( ActiveState )
    public int mGoldMoney;      // 골드 머니

    public MAILBOX_FACTOR[] mMailboxInfo;  // 우편함 정보

    public void Initialize()
    {
        mID = string.Empty;    // ID

        // Allocates a fresh 50-slot array, so any earlier mailbox array is dropped rather than
        // cleared.
        mMailboxInfo = new MAILBOX_FACTOR[50];
        for ( int i = 0 ; i < 50 ; i++ )
        {
            mMailboxInfo[i].Initialize();
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_MEMBER_INFO tG_MEMBER_INFO)    
    {
        // Assign writes into this record's existing mailbox array. Initialize must run first, or
        // the array is null and the loop throws.
        mIDType = tG_MEMBER_INFO.mIDType;   // ID 타입 ( IDType )
        mID = tG_MEMBER_INFO.mID;    // ID
        mBlockType = tG_MEMBER_INFO.mBlockType;  // 차단 타입 ( BlockType )
        mBlockInfo = tG_MEMBER_INFO.mBlockInfo;  // 차단 정보 ( 남아 있는 시점 )

        mAdminState = tG_MEMBER_INFO.mAdminState;   // 관리자 상태 ( ActiveState )
        mGoldMoney = tG_MEMBER_INFO.mGoldMoney;      // 골드 머니

        // The source must also hold at least 50 mailbox entries. Elements are copied one by one,
        // so the two records never share an array.
        for ( int i = 0 ; i < 50 ; i++ )
        {
            mMailboxInfo[i].Assign(tG_MEMBER_INFO.mMailboxInfo[i]);
        }
    }
}
