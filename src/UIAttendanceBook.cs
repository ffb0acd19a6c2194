/*
 * Holds a title label and a grid reference; disabling does nothing.
 */
using UnityEngine;

public class UIAttendanceBook : MonoBehaviour
{
    public UILabel LBTitle;
    public UIGrid Grid;

    private void OnDisable()
    {
    }
}
