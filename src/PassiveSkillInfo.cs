/*
 * UI contents type deriving from UIObjContents without declaring any members.
 */
using UnityEngine;

public class PassiveSkillInfo : UIObjContents {

}
