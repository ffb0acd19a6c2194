/*
 * Plain data holders: an item index with its sprite name, and an inventory slot paired with an
 * item index.
 */
using UnityEngine;
using System;

public class ITEMDATA
{
    public ITEMDATA()
    {
        
    }

    public int Index
    {
        get;
        set;
    }

    public string ItemSprName
    {
        get;
        set;
    }

}

public class tempInvenItemData
{
    public int inventoryInfoIndex;
    public int inventoryInfoItemIndex;    
}
