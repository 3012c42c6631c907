/// <summary>
/// The shield skill; its level is read from Prefs on each call.
/// </summary>
public class ShieldSkillDef {

	public int getLevel() {
		return Prefs.loadShieldLevel();
	}
}
