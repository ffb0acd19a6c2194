/*
 * UI contents subclass of UIObjContents that declares no members of its own.
 */
using UnityEngine;

public class AttackSkillInfo : UIObjContents {

}
