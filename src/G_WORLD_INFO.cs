/*
 * Keeps a 100-entry guild ranking table; Initialize allocates it and sets each entry's name and
 * master to empty strings.
 */
using UnityEngine;

[System.Serializable]
public struct G_WORLD_INFO
{
    public GUILD_RANK_FACTOR[] mGuildRankInfo;

    public void Initialize()
    {
        // 길드 랭킹 정보
        mGuildRankInfo = new GUILD_RANK_FACTOR[100];
        for ( int i = 0 ; i < 100 ; i++ )
        {
            mGuildRankInfo[i].Initialize();
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_WORLD_INFO tG_WORLD_INFO)  
    {
        // 길드 랭킹 정보
        for ( int i = 0 ; i < 100 ; i++ )
        {
            // Entries hold only strings and ints, so this field-by-field copy shares no arrays
            // with the source.
            mGuildRankInfo[i].Assign(tG_WORLD_INFO.mGuildRankInfo[i]);
        }
    }
}
