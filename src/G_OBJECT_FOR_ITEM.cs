using UnityEngine;

/// <summary>
/// An item lying in the world, with its owner and position or action.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_ITEM
{
    public ITEM_FACTOR mITEM_FACTOR;    // 아이템 정보

    public int mOwnerType;   // 아이템 점유 타입
    public string mOwnerName;    // 점유자 이름

    public G_ACTION_INFO mG_ACTION_INFO;    // 행동 정보

    /// <summary>
    /// The nested item and action each get their own arrays here.
    /// </summary>
    public void Initialize()
    {
        mITEM_FACTOR = new ITEM_FACTOR();    // 아이템 정보
        mITEM_FACTOR.Initialize();

        mOwnerName = string.Empty;    // 점유자 이름

        // 행동 정보
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
    {
        // Copies into this record's socket array. This needs Initialize on both, or
        // ITEM_FACTOR.Assign throws on a null array.
        mITEM_FACTOR.Assign(tG_OBJECT_FOR_ITEM.mITEM_FACTOR);    // 아이템 정보

        mOwnerType = tG_OBJECT_FOR_ITEM.mOwnerType;   // 아이템 점유 타입
        mOwnerName = tG_OBJECT_FOR_ITEM.mOwnerName;    // 점유자 이름

        // 행동 정보
        mG_ACTION_INFO.Assign(tG_OBJECT_FOR_ITEM.mG_ACTION_INFO);
    }
}
