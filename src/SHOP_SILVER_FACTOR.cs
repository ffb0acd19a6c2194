using UnityEngine;

/// <summary>
/// Silver-shop entry. It has no price field, unlike the gold entry.
/// </summary>
[System.Serializable]
public struct SHOP_SILVER_FACTOR
{
    public int mShopIndex;   // 상점 인덱스
    public int mShopType;   // 상점 타입
    public int mItemIndex;    // 아이템 인덱스

    /// <summary>
    /// Only the shop index is reset.
    /// </summary>
    public void Initialize()
    {
        mShopIndex = 0;   // 상점 인덱스
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(SHOP_SILVER_FACTOR tSHOP_SILVER_FACTOR)
    {
        // Copies all three fields.
        mShopIndex = tSHOP_SILVER_FACTOR.mShopIndex;   // 상점 인덱스
        mShopType = tSHOP_SILVER_FACTOR.mShopType;   // 상점 타입
        mItemIndex = tSHOP_SILVER_FACTOR.mItemIndex;    // 아이템 인덱스
    }
}
