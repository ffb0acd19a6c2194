/*
 * Holds a fixed table of 300 gold-shop entries, which Initialize allocates; Assign needs both
 * sides already initialized.
 */
using UnityEngine;

[System.Serializable]
public struct G_SHOP_GOLD_INFO
{
    public SHOP_GOLD_FACTOR[] mShopGoldInfo;

    public void Initialize()
    {
        mShopGoldInfo = new SHOP_GOLD_FACTOR[300];
        for ( int i = 0 ; i < 300 ; i++ )
        {
            mShopGoldInfo[i].Initialize();
        }
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_SHOP_GOLD_INFO tG_SHOP_GOLD_INFO)
    {
        // Copies into this array rather than taking the source's array reference.
        for ( int i = 0 ; i < 300 ; i++ )
        {
            mShopGoldInfo[i].Assign(tG_SHOP_GOLD_INFO.mShopGoldInfo[i]);
        }
    }
}
