/// <summary>
/// The game modes; a mode's name also forms part of ModeManager's star keys.
/// </summary>
public enum GameMode {
	SniperMode, BreakBomb, HostageRescue, CompetitiveMode, KnifeMode, ZombieMode, EliteMode
}
