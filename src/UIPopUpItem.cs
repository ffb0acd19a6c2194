/*
 * Holds a sale popup's item icon, sale icon, labels and sale type, with no logic.
 */
using UnityEngine;

public class UIPopUpItem : MonoBehaviour
{
    public UISprite USItemIcon;
    public UISprite USSaleIcon;
    public UILabel  LBSaleItem;
    public UILabel  LBSaleMoney;
    public GlobalEnumList.E_SALE_TYPE   eSaleType;
}
