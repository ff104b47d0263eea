/// <summary>
/// The current game mode, and per map (0-based) the best level reached in each level mode and the
/// stars won on each level. All but the current mode live in PreviewLabs PlayerPrefs.
/// </summary>
public class ModeManager {
	public const string SniperModeLevel = "Mode.sniper";
	public const string BombBreakModeLevel = "Mode.bomb";
	public const string HostageRescueModeLevel = "Mode.hostage";
	public const string ZombieModeLevel = "Mode.zombie";
	public const string Stars = "Mode.stars";

	public GameMode curMode = GameMode.SniperMode;
	public int zombieModeLevel = PreviewLabs.PlayerPrefs.GetInt(ZombieModeLevel, 1);

	public void setCurMode(GameMode mode) {
		curMode = mode;
	}

	public int getSniperModeLevel(int map) {
		return PreviewLabs.PlayerPrefs.GetInt(SniperModeLevel + map, 1);
	}

	public void setSniperModeLevel(int map, int level) {
		save(SniperModeLevel + map, level);
	}

	public int getBombBreakModeLevel(int map) {
		return PreviewLabs.PlayerPrefs.GetInt(BombBreakModeLevel + map, 1);
	}

	public void setBombBreakModeLevel(int map, int level) {
		save(BombBreakModeLevel + map, level);
	}

	public int getHostageRescueModeLevel(int map) {
		return PreviewLabs.PlayerPrefs.GetInt(HostageRescueModeLevel + map, 1);
	}

	public void setHostageRescueModeLevel(int map, int level) {
		save(HostageRescueModeLevel + map, level);
	}

	/// <summary>
	/// A level never won gives 0.
	/// </summary>
	public int getStars(GameMode mode, int map, int level) {
		return PreviewLabs.PlayerPrefs.GetInt(Stars + mode + "." + map + "." + level, 0);
	}

	public void setStars(GameMode mode, int map, int level, int stars) {
		save(Stars + mode + "." + map + "." + level, stars);
	}

	public void SetZombieModeLevel(int level) {
		zombieModeLevel = level;
		save(ZombieModeLevel, level);
	}

	private void save(string key, int value) {
		PreviewLabs.PlayerPrefs.SetInt(key, value);
		PreviewLabs.PlayerPrefs.Flush();
	}
}
