/*
 * Holds the local player's profile: coins, defense, selected guns, levels, name and ids, gift
 * flags, a rate counter, and win, loss, kill and headshot tallies for four stat groups prefixed C,
 * E, S and K. Nearly every setter writes the new value to PreviewLabs.PlayerPrefs under a fixed
 * key and flushes at once. The constructor calls initPlayer to read those keys back, so the
 * in-memory fields and storage stay paired. Coins, defense and deflevel sit behind properties that
 * store the value minus a fixed offset. Blood, move speed and the shot counters live only in
 * memory.
 */
using UnityEngine;

public class PlayerR {
	
	/// <summary>
	/// Backing field for coins: it holds the coin value minus coinsjm, so read through coins or
	/// getCoins rather than this field directly.
	/// </summary>
	public int coinssj = 0;
	private int coinsjm = 1234;
    /// <summary>
    /// Setting 15000 stores 15000 - 1234 = 13766 in coinssj, and the getter adds 1234 back to
    /// return 15000.
    /// </summary>
    public int coins {
        get {return coinssj+coinsjm;}
        set {coinssj = value-coinsjm;}
    }

    /// <summary>
    /// Starts at 100 each session; nothing here saves it or limits it to a range.
    /// </summary>
    public float blood = 100f;
    public float defensetmp = 0;
    /// <summary>
    /// Uses the same offset scheme as coins, with 3568: assigning 0 leaves defensetmp at -3568, and
    /// the getter returns 0.
    /// </summary>
    public float defense {
        get {return defensetmp+3568f;}
        set {defensetmp = value-3568f;}
    }

    /// <summary>
    /// Read from the DATA key at startup; it defaults to true when that key was never written.
    /// </summary>
    public bool data = true;

    public int curSelectedGun = 0;
    public int curSelectedMainGun = 0;
    public int curSelectedSubGun = 0;

    public int shootCount = 0;
    public int shoothited = 0;

    public float moveSpeed = 0.18f;

    public int level = 0;
    public float levelUpgrade = 0f;
    public int head = 0;

    public string name;
    public string pid;
    public string devn;

    public const string PlayerRCoins = "P.coins";
    public const string PlayerRDefense = "P.defense";
    public const string PlayerRCurSelectedGun = "P.curSelectedGun";
    public const string PlayerRCurSelectedMainGun = "P.curSelectedMainGun";
    public const string PlayerRCurSelectedSubGun = "P.curSelectedSubGun";
    public const string PlayerRLevel = "P.level";
    public const string PlayerRLevelUpgrade = "P.levelUpgrade";
    public const string PlayerRHead = "P.head";
    public const string PlayerRName = "P.name";
    public const string PlayerRPid = "P.pid";
    public const string PlayerRDevn = "P.devn";

    public const string PlayerRKillCount = "P.killcount";
    public const string DATA = "p.bdata";

    public int leveltmp = 0;
    /// <summary>
    /// The backing field leveltmp holds the level minus 7890. Each assignment also recomputes
    /// defensePower = 1 / (level * 0.0001 + 1) with a floor of 0.3. Level 0 gives 1, level 5000
    /// gives about 0.667 and level 10000 gives 0.5. From level 23334 upward the formula falls below
    /// 0.3 and is clamped to it.
    /// </summary>
    public int deflevel {
        get {return leveltmp+7890;}
        set {
            leveltmp = value-7890;
            defensePower = 1f/(value*0.0001f+1);
            if (defensePower <= 0.3f) {
                defensePower = 0.3f;
            }
        }
    }
    /// <summary>
    /// Changed only by the deflevel setter; for non-negative levels it stays between 0.3 and 1.
    /// </summary>
    public float defensePower = 1f;
    public float deflevelUpgrade = 0f;

    public int killCount = 0;
    public int CWin = 0;
    public int CLost = 0;
    public int CKills = 0;
    public int CHeadShots = 0;
    public const string PlayerRCWin = "P.CWin";
    public const string PlayerRCLost = "P.CLost";
    public const string PlayerRCKills = "P.CKills";
    public const string PlayerRCHeadShots = "P.CHeadShots";

    public bool bGift1 = false;
    public const string PlayerRGift1 = "P.Gift1";
    public bool bGift2 = false;
    public const string PlayerRGift2 = "P.Gift2";
    public bool bGift3 = false;
    public const string PlayerRGift3 = "P.Gift3";

    public int rateCount = 0;
    public const string rateCountStr = "P.RateCount";

    public int EWin = 0;
    public int ELost = 0;
    public int EKills = 0;
    public int EHeadShots = 0;
    public const string PlayerREWin = "P.EWin";
    public const string PlayerRELost = "P.ELost";
    public const string PlayerREKills = "P.EKills";
    public const string PlayerREHeadShots = "P.EHeadShots";

    public int SWin = 0;
    public int SLost = 0;
    public int SKills = 0;
    public int SHeadShots = 0;
    public const string PlayerRSWin = "P.SWin";
    public const string PlayerRSLost = "P.SLost";
    public const string PlayerRSKills = "P.SKills";
    public const string PlayerRSHeadShots = "P.SHeadShots";

    public int KWin = 0;
    public int KLost = 0;
    public int KKills = 0;
    public int KHeadShots = 0;
    public const string PlayerRKWin = "P.KWin";
    public const string PlayerRKLost = "P.KLost";
    public const string PlayerRKKills = "P.KKills";
    public const string PlayerRKHeadShots = "P.KHeadShots";

	/// <summary>
	/// Builds a fresh PlayerRManager, then loads all saved fields via initPlayer, so a new instance
	/// already reflects stored progress.
	/// </summary>
	public PlayerR() {
        playerManager = new PlayerRManager();
        initPlayer();
    }

    /// <summary>
    /// Adds to the running total (a negative kc lowers it) and saves the new total right away.
    /// </summary>
    public void addKillCount(int kc) {
        killCount += kc;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKillCount, killCount);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public UnityEngine.GameObject playerController;

    public PlayerRManager playerManager;

    /// <summary>
    /// Increments and persists on every call; initPlayer restores the count on the next launch.
    /// </summary>
    public void AddRateCount() {
        rateCount++;
        PreviewLabs.PlayerPrefs.SetInt(rateCountStr, rateCount);
		PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Each gift setter stores its flag under its own key and flushes, so a granted gift stays
    /// recorded across restarts.
    /// </summary>
    public void setGift1(bool bG) {
        bGift1 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift1, bG);
		PreviewLabs.PlayerPrefs.Flush();
    }
    public void setGift2(bool bG) {
        bGift2 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift2, bG);
		PreviewLabs.PlayerPrefs.Flush();
    }
    public void setGift3(bool bG) {
        bGift3 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift3, bG);
		PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// These single-counter setters overwrite one field, save it under its own key and flush. The
    /// methods ending in TJ below change several counters with one flush.
    /// </summary>
    public void setCWin(int CWin) {
        this.CWin = CWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCWin, CWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCLost(int CLost) {
        this.CLost = CLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCLost, CLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCKills(int CKills) {
        this.CKills = CKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCKills, CKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCHeadShots(int CHeadShots) {
        this.CHeadShots = CHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCHeadShots, CHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Tallies for this group are kept per map, under keys ending with
    /// GameR.mapManager.curMapIndex. The method first reloads that map's four counters into the
    /// fields. It then adds one win or one loss plus the given kills and headshots, saves all four
    /// and flushes once. The parameters shadow the fields, so this. selects the totals. Example: on
    /// map 2 with 3 saved wins, a call with bWin true and 5 kills saves P.CWinMap2 as 4 and adds 5
    /// to P.CKillsMap2.
    /// </summary>
    public void setCTJ(bool bWin, int CKills, int CHeadShots) {
        CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+GameR.mapManager.curMapIndex, 0);
        CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap"+GameR.mapManager.curMapIndex, 0);
        this.CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap"+GameR.mapManager.curMapIndex, 0);
        this.CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap"+GameR.mapManager.curMapIndex, 0);
        if (bWin) {
            CWin += 1;
        }else {
            CLost += 1;
        }
        this.CKills += CKills;
        this.CHeadShots += CHeadShots;
        PreviewLabs.PlayerPrefs.SetInt("P.CWinMap"+GameR.mapManager.curMapIndex, CWin);
        PreviewLabs.PlayerPrefs.SetInt("P.CLostMap"+GameR.mapManager.curMapIndex, CLost);
        PreviewLabs.PlayerPrefs.SetInt("P.CKillsMap"+GameR.mapManager.curMapIndex, this.CKills);
        PreviewLabs.PlayerPrefs.SetInt("P.CHeadShotsMap"+GameR.mapManager.curMapIndex, this.CHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Loads one map's per-map tallies into the shared C fields, overwriting whatever they held; a
    /// map with no saved games reads as all zeros.
    /// </summary>
    public void getCTJ(int mapIndex) {
        CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+mapIndex,0);
        CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap"+mapIndex,0);
        CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap"+mapIndex,0);
        CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap"+mapIndex,0);
    }

    public void setEWin(int EWin) {
        this.EWin = EWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREWin, EWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setELost(int ELost) {
        this.ELost = ELost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRELost, ELost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setEKills(int EKills) {
        this.EKills = EKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setEHeadShots(int EHeadShots) {
        this.EHeadShots = EHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREHeadShots, EHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Keeps EKills as a best value: it is replaced and saved only when the new count is larger.
    /// With 12 stored, passing 9 leaves 12 and passing 15 saves 15; the flush runs either way.
    /// </summary>
    public void setETJ(bool bWin, int EKills, int EHeadShots) {
        if (EKills > this.EKills) {
            this.EKills = EKills;
            PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
        }
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setSWin(int SWin) {
        this.SWin = SWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, SWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSLost(int SLost) {
        this.SLost = SLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, SLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSKills(int SKills) {
        this.SKills = SKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, SKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSHeadShots(int SHeadShots) {
        this.SHeadShots = SHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, SHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Builds on the in-memory totals loaded by initPlayer rather than rereading storage. It adds
    /// one win or loss plus the given kills and headshots, then writes all four keys with a single
    /// flush.
    /// </summary>
    public void setSTJ(bool bWin, int SKills, int SHeadShots) {
        if (bWin) {
            SWin += 1;
        }else {
            SLost += 1;
        }
        this.SKills += SKills;
        this.SHeadShots += SHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, SWin);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, SLost);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, this.SKills);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, this.SHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setKWin(int KWin) {
        this.KWin = KWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, KWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKLost(int KLost) {
        this.KLost = KLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, KLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKKills(int KKills) {
        this.KKills = KKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, KKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKHeadShots(int KHeadShots) {
        this.KHeadShots = KHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, KHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Same update as setSTJ, applied to the K counters and their keys.
    /// </summary>
    public void setKTJ(bool bWin, int KKills, int KHeadShots) {
        if (bWin) {
            KWin += 1;
        }else {
            KLost += 1;
        }
        this.KKills += KKills;
        this.KHeadShots += KHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, KWin);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, KLost);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, this.KKills);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, this.KHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Goes through the deflevel property, so defensePower is recomputed before the level is saved
    /// under PlayerRLevel, the key initPlayer later feeds back into deflevel.
    /// </summary>
    public void setDefLevel(int level) {
        this.deflevel = level;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRLevel, level);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Saved under PlayerRLevel and read back into level by initPlayer.
    /// </summary>
    public void setLevel(int level) {
        this.level = level;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRLevel, level);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCoins() {
        return this.coins;
    }

    /// <summary>
    /// The field receives the offset form through the property, but the plain coin count is what
    /// gets saved; initPlayer passes it back through the property.
    /// </summary>
    public void setCoins(int coins) {
        this.coins = coins;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCoins, coins);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public float getDefense() {
        return this.defense;
    }

    /// <summary>
    /// As with coins, the plain value is saved, and the offset is reapplied when initPlayer assigns
    /// it through the defense property.
    /// </summary>
    public void setDefense(float defense) {
        this.defense = defense;
        PreviewLabs.PlayerPrefs.SetFloat(PlayerRDefense, defense);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCurSelectedGun() {
        return this.curSelectedGun;
    }

    public void setCurSelectedGun(int curSelectedGun) {
        this.curSelectedGun = curSelectedGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedGun, curSelectedGun);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCurSelectedMainGun() {
        return this.curSelectedMainGun;
    }

    public void setCurSelectedMainGun(int curSelectedMainGun) {
        this.curSelectedMainGun = curSelectedMainGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedMainGun, curSelectedMainGun);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCurSelectedSubGun() {
        return this.curSelectedSubGun;
    }

    public void setCurSelectedSubGun(int curSelectedSubGun) {
        this.curSelectedSubGun = curSelectedSubGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedSubGun, curSelectedSubGun);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Saved under PlayerRLevelUpgrade, which initPlayer reads into both levelUpgrade and
    /// deflevelUpgrade.
    /// </summary>
    public void setLevelUpgrade(float lu) {
        this.levelUpgrade = lu;
        PreviewLabs.PlayerPrefs.SetFloat(PlayerRLevelUpgrade, lu);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public float getBlood() {
        return this.blood;
    }

    public void setBlood(float blood) {
        this.blood = blood;
    }

    /// <summary>
    /// Subtracts and returns what is left; no lower bound is applied, so the result can go below
    /// zero.
    /// </summary>
    public float ReduceBlood(float rblood) {
        this.blood -= rblood;
        return this.blood;
    }

    /// <summary>
    /// No upper bound is applied, so blood can exceed its starting 100.
    /// </summary>
    public void AddBlood(float ablood) {
        this.blood += ablood;
    }

    /// <summary>
    /// Replaces the manager created by the constructor.
    /// </summary>
    public void SetPlayerManager(PlayerRManager pm) {
        playerManager = pm;
    }

    public void setHead(int head) {
        this.head = head;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRHead, head);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setName(string name) {
        this.name = name;
        PreviewLabs.PlayerPrefs.SetString(PlayerRName, name);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setPid(string pid) {
        this.pid = pid;
        PreviewLabs.PlayerPrefs.SetString(PlayerRPid, pid);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setDevn(string devn) {
        this.devn = devn;
        PreviewLabs.PlayerPrefs.SetString(PlayerRDevn, devn);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Saved under DATA; initPlayer treats a missing key as true.
    /// </summary>
    public void setData(bool bd) {
        this.data = bd;
        PreviewLabs.PlayerPrefs.SetBool(DATA, bd);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Restores saved fields, falling back to defaults for keys never written. Coins, defense and
    /// deflevel are assigned through their properties, so the offsets are reapplied and
    /// defensePower is recomputed from the loaded level. blood, moveSpeed, shootCount and
    /// shoothited are not loaded and keep their initial values.
    /// </summary>
    public void initPlayer() {
        this.data = PreviewLabs.PlayerPrefs.GetBool(DATA, true);

        // A first launch starts with 15000 coins.
        this.coins = PreviewLabs.PlayerPrefs.GetInt(PlayerRCoins, 15000);

        this.defense = PreviewLabs.PlayerPrefs.GetFloat(PlayerRDefense, 0);
        this.curSelectedSubGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedSubGun, 0);
        // The main gun defaults to 1, while the other selections default to 0.
        this.curSelectedMainGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedMainGun, 1);
        this.curSelectedGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedGun, 0);
        this.deflevel = PreviewLabs.PlayerPrefs.GetInt(PlayerRLevel, 0);
        this.deflevelUpgrade = PreviewLabs.PlayerPrefs.GetFloat(PlayerRLevelUpgrade, 0);
        this.level = PreviewLabs.PlayerPrefs.GetInt(PlayerRLevel, 0);
        this.levelUpgrade = PreviewLabs.PlayerPrefs.GetFloat(PlayerRLevelUpgrade, 0);
        this.CWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRCWin, 0);
        this.CLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRCLost, 0);
        this.CKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRCKills, 0);
        this.CHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRCHeadShots, 0);
        this.EWin = PreviewLabs.PlayerPrefs.GetInt(PlayerREWin, 0);
        this.ELost = PreviewLabs.PlayerPrefs.GetInt(PlayerRELost, 0);
        this.EKills = PreviewLabs.PlayerPrefs.GetInt(PlayerREKills, 0);
        this.EHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerREHeadShots, 0);
        this.SWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRSWin, 0);
        this.SLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRSLost, 0);
        this.SKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRSKills, 0);
        this.SHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRSHeadShots, 0);
        this.KWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRKWin, 0);
        this.KLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRKLost, 0);
        this.KKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRKKills, 0);
        this.KHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRKHeadShots, 0);

        this.head = PreviewLabs.PlayerPrefs.GetInt(PlayerRHead, 0);
        this.name = PreviewLabs.PlayerPrefs.GetString(PlayerRName, string.Empty);
        this.devn = PreviewLabs.PlayerPrefs.GetString(PlayerRDevn, string.Empty);

        // Falls back to the literal "pid" when no id was ever saved.
        this.pid = PreviewLabs.PlayerPrefs.GetString(PlayerRPid, "pid");

        this.bGift1 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift1, false);
        this.bGift2 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift2, false);
        this.bGift3 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift3, false);

        this.rateCount = PreviewLabs.PlayerPrefs.GetInt(rateCountStr, 0);

        this.killCount = PreviewLabs.PlayerPrefs.GetInt(PlayerRKillCount, 0);
    }
}
