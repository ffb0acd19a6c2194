/*
 * When IsSelectItem is false at Awake, hides the selection sprite and disables this object's
 * BoxCollider.
 */
using UnityEngine;

public class UIItemPrefab : MonoBehaviour
{
    public UISprite UPSelect;
    public UISprite UPIcon;

    public bool IsSelectItem = true;

    void Awake()
    {
        if(!IsSelectItem)
        {
            UPSelect.enabled = GetComponent<BoxCollider>().enabled = false;
        }
    }
}
