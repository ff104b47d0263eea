/*
 * Checks that the player profile and the map list survive a restart. Each test calls Game.Start()
 * for a fresh profile, changes values through setters, then calls Game.Start(data: Game.Data) to
 * start again from the stored data and reads the new PlayerRManager.player or map entries. Stats
 * come in four families (C, E, S, K) of wins, losses, kills and head shots, and the C family is
 * also split per map.
 */
using Xunit;

public class ProfileTests
{
    /// <summary>
    /// All setters run before one restart, so any value that is set but not stored reads back as
    /// its default in the asserts below.
    /// </summary>
    [Fact]
    public void EverySetterPersistsAndANewPlayerReadsItBack() {
        Game.Start();
        PlayerR p = PlayerRManager.player;
        p.setCoins(777);
        p.setDefense(12.5f);
        p.setDefLevel(4);
        p.setLevel(4);
        p.setLevelUpgrade(0.5f);
        p.setCurSelectedMainGun(3);
        p.setCWin(1);
        p.setCLost(2);
        p.setCKills(3);
        p.setCHeadShots(4);
        p.setEWin(5);
        p.setELost(6);
        p.setEKills(7);
        p.setEHeadShots(8);
        // setSTJ(true, 9, 1) should read back as 1 win, 0 losses, 9 kills and 1 head shot;
        // setKTJ(false, 2, 1) as 0 wins, 1 loss, 2 kills, 1 head shot.
        p.setSTJ(true, 9, 1);
        p.setKTJ(false, 2, 1);
        p.setGift1(true);
        p.setGift3(true);
        p.AddRateCount();
        p.addKillCount(11);
        p.setName("Ann");
        p.setPid("p7");
        p.setDevn("dev");
        p.setData(false);
        Game.Start(data: Game.Data);
        PlayerR q = PlayerRManager.player;
        Assert.NotSame(p, q);
        Assert.Equal((777, 12.5f, 4, 3, 4, 0.5f), (q.coins, q.defense, q.deflevel, q.curSelectedMainGun, q.level, q.levelUpgrade));
        Assert.Equal((1, 2, 3, 4, 5, 6, 7, 8), (q.CWin, q.CLost, q.CKills, q.CHeadShots, q.EWin, q.ELost, q.EKills, q.EHeadShots));
        Assert.Equal((1, 0, 9, 1, 0, 1, 2, 1), (q.SWin, q.SLost, q.SKills, q.SHeadShots, q.KWin, q.KLost, q.KKills, q.KHeadShots));
        Assert.Equal((true, false, true, 1, 11), (q.bGift1, q.bGift2, q.bGift3, q.rateCount, q.killCount));
        Assert.Equal(("Ann", "p7", "dev", false), (q.name, q.pid, q.devn, q.data));
        // Elite kills stand at 7, then 9 and then 8 are offered, and 9 is expected, so setETJ
        // keeps the larger kill count instead of adding.
        q.setETJ(true, 9, 0);
        q.setETJ(true, 8, 0);
        Game.Start(data: Game.Data);
        Assert.Equal(9, PlayerRManager.player.EKills);
    }

    /// <summary>
    /// Values sit shifted in memory: with 15000 starting coins coinssj reads 15000 - 1234, and
    /// leveltmp is the defense level minus 7890. defensePower is 1 at start, 1/1.1 at level 1000
    /// and 0.3 at level 30000.
    /// </summary>
    [Fact]
    public void CoinsDefenseAndDefenseLevelAreHeldWithOffsetsInMemory() {
        Game.Start();
        PlayerR p = PlayerRManager.player;
        Assert.Equal((15000 - 1234, -3568f, 1f), (p.coinssj, p.defensetmp, p.defensePower));
        p.setDefLevel(1000);
        Assert.Equal(1000 - 7890, p.leveltmp);
        Assert.Equal(1f / 1.1f, p.defensePower, 3);
        p.setDefLevel(30000);
        Assert.Equal(0.3f, p.defensePower);
    }

    /// <summary>
    /// setCTJ adds to the current map's row, so map 2 gets 1 win, 1 loss, 5 + 1 = 6 kills, 2 head
    /// shots; getCTJ loads one row, and an unplayed map reads as zeros.
    /// </summary>
    [Fact]
    public void CompetitiveStatsAreKeptPerMap() {
        Game.Start();
        PlayerR p = PlayerRManager.player;
        GameR.mapManager.SetCurMapIndex(2);
        p.setCTJ(true, 5, 2);
        p.setCTJ(false, 1, 0);
        GameR.mapManager.SetCurMapIndex(3);
        p.setCTJ(true, 4, 4);
        p.getCTJ(2);
        Assert.Equal((1, 1, 6, 2), (p.CWin, p.CLost, p.CKills, p.CHeadShots));
        p.getCTJ(5);
        Assert.Equal((0, 0, 0, 0), (p.CWin, p.CLost, p.CKills, p.CHeadShots));
        Game.Start(data: Game.Data);
        PlayerRManager.player.getCTJ(3);
        Assert.Equal((1, 0, 4, 4), (PlayerRManager.player.CWin, PlayerRManager.player.CLost, PlayerRManager.player.CKills, PlayerRManager.player.CHeadShots));
    }

    /// <summary>
    /// A new MapR named "map4" reads back the flag and rank stored through the manager's entry at
    /// index 3; unset ranks read 0.
    /// </summary>
    [Fact]
    public void MapEntriesPersistTheirActiveFlagAndRanks() {
        Game.Start();
        MapR map4 = GameR.mapManager.GetMapByIndex(3);
        Assert.False(map4.active);
        map4.setActive(true);
        map4.setMapRank(2, 3);
        Game.Start(data: Game.Data);
        MapR again = new MapR();
        again.setSpriteName("map4");
        again.initMap();
        Assert.True(again.active);
        Assert.Equal((3, 0), (again.getMapRank(2), again.getMapRank(1)));
        Assert.True(GameR.mapManager.GetMapByIndex(3).active);
        Assert.True(GameR.mapManager.GetMapByIndex(1).active);
        Assert.False(GameR.mapManager.GetMapByIndex(2).active);
    }
}
