/*
 * Holds one map's display data (name, sprite name, index, price, prefab) plus an unlocked flag and
 * per-level star ranks kept in PreviewLabs.PlayerPrefs. Every saved key is a fixed prefix followed
 * by spriteName, so spriteName must be set before initMap, setActive or the rank methods run.
 * initMap loads the flag, and each persisting setter writes and flushes at once.
 */
using UnityEngine;
using System;

public class MapR : UnityEngine.Object {
    public string name;
    public string spriteName;
	public int index;

    public int price;

    public bool[] posPlayerAtUp = new bool[20]{ true, false, false, false, false, false,
                                                false, false, false, false, false, false,
                                                false, false, false, false, false, false,
                                                false, false};
    public bool[] posPlayerMove = new bool[2];
    public int playerPosCount = 0;

    public bool active;

    public const string MapLv = "M.lv";
    public const string MapActive = "M.active";
    public const string MapRank = "M.rank";

    public GameObject pref;

    public MapR() {

    }

    public string getName() {
        return this.name;
    }

    public void setName(string name) {
        this.name = name;
    }

    public string getSpriteName() {
        return this.spriteName;
    }

    public void setSpriteName(string spriteName) {
        this.spriteName = spriteName;
    }

    public int getIndex() {
        return this.index;
    }

    public void setIndex(int index) {
        this.index = index;
    }

    public int getPrice() {
        return this.price;
    }

    public void setPrice(int price) {
        this.price = price;
    }

    public bool isActive() {
        return this.active;
    }

    public void setActive(bool active) {
        this.active = active;
		// Saved under MapActive plus spriteName and flushed immediately, so the flag survives a
		// restart without a separate save step.
		PreviewLabs.PlayerPrefs.SetBool(MapActive+spriteName, active);
		PreviewLabs.PlayerPrefs.Flush();
    }

    public GameObject getPref() {
        return this.pref;
    }
    public void setPref(GameObject go) {
        this.pref = go;
    }

    public void setMapRank(int level, int stars) {
        PreviewLabs.PlayerPrefs.SetInt(MapRank+spriteName+level, stars);
		PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// A level that was never ranked reads as 0 stars. For spriteName "m1" and level 3 the key is
    /// "M.rankm13".
    /// </summary>
    public int getMapRank(int level) {
        return PreviewLabs.PlayerPrefs.GetInt(MapRank+spriteName+level, 0);
    }

    /// <summary>
    /// Defaults to inactive when no flag was ever saved for this spriteName.
    /// </summary>
    public void initMap() {
        this.active = PreviewLabs.PlayerPrefs.GetBool(MapActive+spriteName, false);
    }
}
