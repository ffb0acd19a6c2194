/*
 * Popup component that adds only a UIGrid reference on top of UIPopUpBase.
 */
using UnityEngine;

public class UIPopUpCommonPurChase : UIPopUpBase
{
    public UIGrid Grid;
}
