public class NumericalZombieModeManager {
	/// <summary>
	/// Coins to reach a defense level: 500 per level, so each level costs more than the last.
	/// </summary>
	public static int needCoinsUpgrade(int level) {
		return level * 500;
	}
}
