/*
 * Holds one label and three sprite references for an attendance entry.
 */
using UnityEngine;

public class AttendanceBookItem : MonoBehaviour
{
    public UILabel LBCount;
    public UISprite USIcon;
    public UISprite USCheck;
    public UISprite USSelect;
}
