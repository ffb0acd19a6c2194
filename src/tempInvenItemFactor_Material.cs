public class tempInvenItemFactor_Enhance
{
    public int scrollItemSlotIndex;
    public int invenItemSlotIndex;
    public int equipItemSlotIndex;
    public bool isEquip;
    public ITEM_FACTOR invenItemFactor;
}

/// <summary>
/// Potion entry tied to an inventory slot, with the count shown in the scroll area.
/// </summary>
public class tempPotionItemData
{
    public int InvenItemSlotIndex;      /// 인벤토리에 있는 아이템에 슬롯 번호
    public int InvenItemSlotItemIndex;  /// 인벤토리에 있는 아이템에 슬롯에 데이터
    public int Amount;                  /// 스크롤부 포션 갯수
}

/// <summary>
/// Material entry: inventory slot, the item in that slot, and its count.
/// </summary>
public class tempInvenItemFactor_Material
{
    public int invenItemSlotIndex_Material;
    public int InvenItemSlotItemIndex_Material;
    public int Amount;
}
