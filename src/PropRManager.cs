/// <summary>
/// The medkits on sale, and the armor and gloves the player wears: one of each to start, good for
/// ten rounds.
/// </summary>
public class PropRManager {
	private PropR medical = new PropR("medical", 50, 0, 0);
	private PropR armor = new PropR("armor", 0, 1, 10);
	private PropR gloves = new PropR("gloves", 0, 1, 10);

	public PropR getMedical() {
		return medical;
	}

	public PropR getCurSelectedArmor() {
		return armor;
	}

	public PropR getCurSelectedGloves() {
		return gloves;
	}
}
