/*
 * Forwards each request by method name, with its arguments, to the current Unity Android activity,
 * where the Java side must define a method of that name.
 */
using UnityEngine;

/// <summary>
/// Calls into the game's Android activity: rating, sharing, store pages, leaderboards and
/// achievements.
/// </summary>
public class U3dCallAndroid {
	/// <summary>
	/// currentActivity is fetched from UnityPlayer anew on each call, so no Java object is kept
	/// between calls.
	/// </summary>
	private static void CallActivity(string method, params object[] args) {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call(method, args);
	}

	public static void rateGame() {
		CallActivity("rateGame");
	}

	public static void ShareOther() {
		CallActivity("ShareOther");
	}

	public static void OpenDownload(string package) {
		CallActivity("OpenDownload", package);
	}

	public static void ShowLeaderboardsRequested(int score, int board) {
		CallActivity("ShowLeaderboardsRequested", score, board);
	}

	public static void ShowAchievementsRequested(int score) {
		CallActivity("ShowAchievementsRequested", score);
	}
}
