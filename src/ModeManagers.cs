// What each mode's round records for the results screen: the level played and the play counts.

public class GangsterManagerS {
	// -1 until a level is picked.
	public static int curSelectLevel = -1;
	public static int gCountKilled_DefaultMode;
	public static int headshots;
	public static float playTime;
}

public class BreakBombModeManager {
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class HostageRescueModeManager {
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class ZombieQModeManager {
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class GangsterQModeManager {
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	// Enemies in a round, never below 2, and their AI from 0 to 100.
	public static int eCount = 5;
	public static int ai = 50;
}

public class EliteQModeManager {
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
