using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// One cross-promotion ad from the server's list.
/// </summary>
public class GameWL {
	public int adtype;
	public string name;
	public string package;
	public string img;
	public string filename;
	public bool bMenuShow;
	public bool bStoreShow;
	public bool bPlayShow;
	public bool bExitShow;
	public int showinterval;
	public int showcount;
}

/// <summary>
/// The cross-promotion list: its version id, where each screen shows it, and the ads.
/// </summary>
public class GameWLManager {
	public int id;
	public Vector2 menuShowPos;
	public Vector2 storeShowPos;
	public Vector2 playShowPos;
	public Vector2 exitShowPos;
	public List<GameWL> gameWLs = new List<GameWL>();

	public void addGameWL(GameWL gameWL) {
		gameWLs.Add(gameWL);
	}
}

/// <summary>
/// A server answer: result code (0 is success), message and data.
/// </summary>
public class RMD {
	public int rc;
	public string msg;
	public JsonData data;

	public void setRc(int rc) {
		this.rc = rc;
	}

	public void setMsg(string msg) {
		this.msg = msg;
	}

	public void setData(JsonData data) {
		this.data = data;
	}
}
