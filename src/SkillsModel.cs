using UnityEngine;

public class SkillsModel : MonoBehaviour {

	public static SkillsModel i;

	public ShieldSkillDef shieldSkillDef = new ShieldSkillDef();

	void Awake() {
		i = this;
	}

	// The shield takes one hit a level; level 0 means no shield.
	public int getShieldDurability() {
		return shieldSkillDef.getLevel();
	}
}
