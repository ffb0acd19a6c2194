/*
 * Holds the level, name and connection-status labels of one guild-join row.
 */
using UnityEngine;

public class UIGuildJoinItem : MonoBehaviour
{
    public UILabel LBLevel;
    public UILabel LBName;
    public UILabel LBConectStatus;
}
