/*
 * Holds one enemy actor together with its UI object, name label and health slider.
 */
using UnityEngine;

public class MonsterUIInfo
{
    // [Instances] ------------------------------------------
    public EnemyActor Actor;
    public GameObject UIObj;
    public UILabel NameLabel;
    public UISlider HpRoot;
    // ------------------------------------------ [Instances]
}
