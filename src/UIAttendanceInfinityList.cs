/*
 * When disabled, destroys every child of the infinity scroll view's transform, if there are any,
 * then logs.
 */
using UnityEngine;

[RequireComponent(typeof(UIInfinityScrollView))]
public class UIAttendanceInfinityList : MonoBehaviour
{
    public UIInfinityScrollView InfinityScrollView;

    private void OnDisable()
    {
        if (0 < InfinityScrollView.transform.childCount)
        {
            NGUITools.DestroyChildren(InfinityScrollView.transform);
        }

        Debug.Log("Clear");
    }
}
