using UnityEngine;

/// <summary>
/// Game-wide state: the current screen state, the scene being loaded, the managers every screen
/// reaches, and the aiming settings kept in PreviewLabs PlayerPrefs.
/// </summary>
public class GameR {
	public const string SensitivityValue = "G.sensitivity";
	public const string SmoothSpeed = "G.smoothSpeed";

	public static GameState gameState = GameState.MENU;
	public static AsyncOperation async;
	public static ModeManager modeManager = new ModeManager();
	public static MapRManager mapManager = new MapRManager();
	public static WeaponRManager weaponManager = new WeaponRManager();
	public static PropRManager propManager = new PropRManager();
	public static GameManagerR gameManager;
	public static GameSoundResR gameSoundRes;
	public static float sensitivityValue = PreviewLabs.PlayerPrefs.GetFloat(SensitivityValue, 1f);
	public static float smoothSpeed = PreviewLabs.PlayerPrefs.GetFloat(SmoothSpeed, 1f);

	public static void SetGameState(GameState state) {
		gameState = state;
	}

	public static void SetSensitivityValue(float value) {
		sensitivityValue = value;
		PreviewLabs.PlayerPrefs.SetFloat(SensitivityValue, value);
		PreviewLabs.PlayerPrefs.Flush();
	}

	public static void SetSmoothSpeed(float value) {
		smoothSpeed = value;
		PreviewLabs.PlayerPrefs.SetFloat(SmoothSpeed, value);
		PreviewLabs.PlayerPrefs.Flush();
	}
}
