/*
 * UI contents subclass of UIObjContents that adds no fields or methods.
 */
using UnityEngine;

public class BuffSkillInfo : UIObjContents {

}
