/*
 * Keeps a stored depth in step with the UIPanel on the same GameObject: setting Depth writes both
 * values.
 */
using UnityEngine;

public class UIPrefabInfo : MonoBehaviour
{
    private int depth;

    public int Depth
    {
        get { return this.depth; }
        set
        {
            this.depth = UI_Utils.UIGetComponent<UIPanel>(this.gameObject).depth = value; ;
        }
    }
}
