/*
 * Holds the same fixed 300-entry layout for silver-shop entries; call Initialize before Assign,
 * since Assign writes into an existing array.
 */
using UnityEngine;

[System.Serializable]
public struct G_SHOP_SILVER_INFO
{
    public SHOP_SILVER_FACTOR[] mShopSilverInfo;

    public void Initialize()
    {
        mShopSilverInfo = new SHOP_SILVER_FACTOR[300];
        for ( int i = 0 ; i < 300 ; i++ )
        {
            mShopSilverInfo[i].Initialize();
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_SHOP_SILVER_INFO tG_SHOP_SILVER_INFO)
    {
        // A source array shorter than 300 throws IndexOutOfRangeException.
        for ( int i = 0 ; i < 300 ; i++ )
        {
            mShopSilverInfo[i].Assign(tG_SHOP_SILVER_INFO.mShopSilverInfo[i]);
        }
    }
}
