/*
 * Plain class with a default constructor and overloads taking an index and a sprite name.
 */
using UnityEngine;

public class SkillInfo {
	public SkillInfo() {
	}

	public SkillInfo(int index, string sprName) {
	}

	public SkillInfo(int index) {
	}
}
