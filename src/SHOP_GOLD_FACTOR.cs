using UnityEngine;

/// <summary>
/// One gold-shop entry, priced in gold.
/// </summary>
[System.Serializable]
public struct SHOP_GOLD_FACTOR
{
    public int mShopIndex;   // 상점 인덱스
    public int mShopType;   // 상점 타입
    public int mItemIndex;    // 아이템 인덱스
    public int mGoldMoney;    // 골드 머니

    /// <summary>
    /// Resets only the shop index. Type, item and price keep their old values.
    /// </summary>
    public void Initialize()
    {
        mShopIndex = 0;   // 상점 인덱스
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(SHOP_GOLD_FACTOR tSHOP_GOLD_FACTOR)
    {
        // Copies all four fields.
        mShopIndex = tSHOP_GOLD_FACTOR.mShopIndex;   // 상점 인덱스
        mShopType = tSHOP_GOLD_FACTOR.mShopType;   // 상점 타입
        mItemIndex = tSHOP_GOLD_FACTOR.mItemIndex;    // 아이템 인덱스
        mGoldMoney = tSHOP_GOLD_FACTOR.mGoldMoney;    // 골드 머니
    }
}
