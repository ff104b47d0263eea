/// <summary>
/// Holds the one player profile. PlayerR makes its own manager, so the constructor does nothing.
/// </summary>
public class PlayerRManager {
	public static PlayerR player = new PlayerR();

	public PlayerRManager() {
	}
}
