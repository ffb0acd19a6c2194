/*
 * Subclass of UIObjContents with no members beyond what it inherits.
 */
using UnityEngine;

public class CommonSkillInfo : UIObjContents {

}
