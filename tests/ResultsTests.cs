/*
 * Plays whole rounds through Game.Run and checks the game-over screen, rewards and saved progress.
 * A round command names the mode, a map, the level, win or lose, a loss reason, kills, head shots,
 * two numbers that set the stars and the coin reward. The result text appears at once, while the
 * stats panel and rate prompt need about a second of "wait" and the stars about three more, so
 * most rounds are followed by "wait 1.1" before the next one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests
{
    /// <summary>
    /// Shorthand for the single game-over screen every test reads.
    /// </summary>
    static OverUI O => OverUI.overUIScript;

    /// <summary>
    /// Winning BreakBomb level 1 unlocks level 2 at once and takes one point off armor and gloves
    /// (10 to 9); after the wait the 300 reward lifts coins from 15000 to 15300 and 8 of 10 earns 3
    /// stars.
    /// </summary>
    [Fact]
    public void GameOverShowsTheResultThenRewardsStarsAndStats() {
        Game.Start();
        Game.ToMap();
        Game.Run("round BreakBomb 1 1 win 0 7 2 10 8 300");
        Assert.Equal(("YOU WIN!", Color.green, false), (O.result.text, O.result.color, O.qOver.activeSelf));
        Assert.Equal((2, 9, 9), (GameR.modeManager.getBombBreakModeLevel(0), GameR.propManager.getCurSelectedArmor().getDamage(), GameR.propManager.getCurSelectedGloves().getDamage()));
        string shown = Game.Run("wait 1");
        Assert.Equal((true, true), (O.qOver.activeSelf, O.winObj.activeSelf));
        Assert.Equal(("7", "2", "1", "300", "L1"), (O.kills.text, O.headShots.text, O.time.text, O.reward.text, O.level.text));
        Assert.Equal((15300, 3, 2), (PlayerRManager.player.coins, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1), BreakBombModeManager.curSelectLevel));
        Assert.Contains("Sound: win", shown);
        Assert.Contains("interstitial shown", shown);
        Assert.Equal((true, false, true), (PlayRateFps1.playRateScript.rateObj.activeSelf, PlayUI.playUIScript.playObj.activeSelf, Ads.HasPlayedGame));
        Game.Run("wait 3");
        Assert.True(O.stars.All(s => s.activeSelf));
        // A lost competitive round on map 1 adds a loss and 3 kills and still pays its 50 coins:
        // 15300 + 50 = 15350.
        Game.Run("round CompetitiveMode 1 1 lose 0 3 1 10 2 50", "wait 1.1");
        PlayerRManager.player.getCTJ(1);
        Assert.Equal((0, 1, 3, 15350), (PlayerRManager.player.CWin, PlayerRManager.player.CLost, PlayerRManager.player.CKills, PlayerRManager.player.coins));
    }

    /// <summary>
    /// BreakBomb stars go 8 of 10 to 3, 6 to 2, 5 to 1; HostageRescue gets 3 and ZombieMode 1 with
    /// 0 hits. Replaying level 1 at 1 of 10 leaves its 3 stars.
    /// </summary>
    [Fact]
    public void StarsFollowAccuracyAndOnlyRise() {
        Game.Start();
        Game.ToMap();
        Game.Run("round BreakBomb 1 1 win 0 5 0 10 8 0", "wait 1.1", "round BreakBomb 1 2 win 0 5 0 10 6 0", "wait 1.1",
            "round BreakBomb 1 3 win 0 5 0 10 5 0", "wait 1.1", "round HostageRescue 1 1 win 0 5 0 10 0 0", "wait 1.1",
            "round ZombieMode 1 1 win 0 5 0 10 0 0", "wait 1.1", "round BreakBomb 1 1 win 0 5 0 10 1 0", "wait 1.1");
        Assert.Equal(new[] { 3, 2, 1 }, new[] { 1, 2, 3 }.Select(l => GameR.modeManager.getStars(GameMode.BreakBomb, 0, l)));
        Assert.Equal(3, GameR.modeManager.getStars(GameMode.HostageRescue, 0, 1));
        Assert.Equal(1, GameR.modeManager.getStars(GameMode.ZombieMode, 0, 1));
    }

    /// <summary>
    /// With level 5 unlocked, winning level 3 changes nothing and winning level 5 unlocks 6 and
    /// shows the next-level button. Loss reason 1 shows a red "TIME UP", 2 a gray "YOU FAIL", and a
    /// loss never advances.
    /// </summary>
    [Fact]
    public void NextLevelUnlocksOnlyWhenTheHighestIsWonAndLossesSayWhy() {
        Game.Start();
        Game.ToMap();
        GameR.modeManager.setSniperModeLevel(0, 5);
        Game.Run("round SniperMode 1 3 win 0 1 0 1 1 0", "wait 1.1");
        Assert.Equal(5, GameR.modeManager.getSniperModeLevel(0));
        Game.Run("round SniperMode 1 5 win 0 1 0 1 1 0", "wait 1.1");
        Assert.Equal((6, true), (GameR.modeManager.getSniperModeLevel(0), O.nextLevelBtn.activeSelf));
        Game.Run("round SniperMode 1 6 lose 1 0 0 1 0 0", "wait 1.1");
        Assert.Equal((6, "TIME UP", Color.red, false), (GameR.modeManager.getSniperModeLevel(0), O.result.text, O.result.color, O.nextLevelBtn.activeSelf));
        Game.Run("round SniperMode 1 6 lose 2 0 0 1 0 0");
        Assert.Equal(("YOU FAIL", Color.gray), (O.result.text, O.result.color));
    }

    /// <summary>
    /// Gloves start at 2 points, armor at 10: after three rounds armor reads 7 and gloves reach 0,
    /// with their count dropping to 0 at that point. Both values persist across a restart.
    /// </summary>
    [Fact]
    public void ArmorAndGlovesWearOnePointARoundUntilUsedUp() {
        Game.Start();
        Game.ToMap();
        PropR armor = GameR.propManager.getCurSelectedArmor(), gloves = GameR.propManager.getCurSelectedGloves();
        gloves.setDamage(2, false);
        Game.Run("round SniperMode 1 1 lose 0 0 0 1 0 0", "wait 1.1");
        Assert.Equal((9, 1, 1, 1), (armor.getDamage(), armor.getCount(), gloves.getDamage(), gloves.getCount()));
        Game.Run("round SniperMode 1 1 lose 0 0 0 1 0 0", "wait 1.1", "round SniperMode 1 1 lose 0 0 0 1 0 0", "wait 1.1");
        Assert.Equal((7, 1, 0, 0), (armor.getDamage(), armor.getCount(), gloves.getDamage(), gloves.getCount()));
        Game.Start(data: Game.Data);
        Assert.Equal((7, 0), (GameR.propManager.getCurSelectedArmor().getDamage(), GameR.propManager.getCurSelectedGloves().getCount()));
    }

    /// <summary>
    /// The prompt is hidden by hand before each round so only that round can show it; the fourth
    /// stays hidden and rateCount stops at 3.
    /// </summary>
    [Fact]
    public void RatePromptShowsOnTheFirstThreeResultsOnly() {
        Game.Start();
        Game.ToMap();
        for (int i = 0; i < 4; i++) {
            PlayRateFps1.playRateScript.rateObj.SetActive(false);
            Game.Run("round EliteMode 1 1 win 0 0 0 1 0 0", "wait 1.1");
            Assert.Equal(i < 3, PlayRateFps1.playRateScript.rateObj.activeSelf);
        }
        Assert.Equal(3, PlayerRManager.player.rateCount);
    }

    /// <summary>
    /// After a level-1 win the selected level has moved to 2, yet Restart reloads map1 with level 1
    /// selected again. A ZombieMode level-4 restart keeps 4.
    /// </summary>
    [Fact]
    public void ResultButtonsReplayShareRateAndReturnToTheMenu() {
        Game.Start();
        Game.ToMap();
        Game.Run("round SniperMode 1 1 win 0 4 1 10 9 100", "wait 1.1");
        Assert.Equal(2, GangsterManagerS.curSelectLevel);
        Assert.Contains("Scene loaded: map1", Game.Run("click OverUI.ResponseQOverBtn RestartBtn", "wait 0.1"));
        Assert.Equal(1, GangsterManagerS.curSelectLevel);
        Game.Run("round ZombieMode 1 4 win 0 4 1 10 9 0", "wait 1.1", "click OverUI.ResponseQOverBtn RestartBtn", "wait 0.1");
        Assert.Equal(4, ZombieQModeManager.curSelectLevel);
        Game.Run("round SniperMode 1 1 win 0 4 1 10 9 100", "wait 1.1");
        string o = Game.Run("click OverUI.ResponseQOverBtn RateBtn", "click OverUI.ResponseQOverBtn ShareBtn", "click OverUI.ResponseQOverBtn RankBtn",
            "click OverUI.ResponseQOverBtn MoreBtn", "click OverUI.ResponseQOverBtn Game1", "click OverUI.ResponseQOverBtn Game2", "click OverUI.ResponseQOverBtn FreeCoins");
        foreach (string call in new[] { "rateGame()", "ShareOther()", "ShowLeaderboardsRequested(2, 1)", "Unity Ads video shown",
            "OpenDownload(com.gs.gunshoot)", "OpenDownload(com.deadstrike.ds)" }) {
            Assert.Contains(call, o);
        }
        // Two 100-coin wins plus the 5000 free coins give 15000 + 200 + 5000 on the label.
        Assert.Equal((15200 + 5000).ToString(), PlayUI.playUIScript.coins.text);
        Assert.Contains("Scene loaded: map1", Game.Run("click OverUI.ResponseQOverBtn NextLevelBtn", "wait 0.1"));
        // Menu shows the progress slider in PROGRESS state first; only after half a second is
        // scene 0 loaded and the state MENU.
        Assert.Contains("AdMob banner displayed", Game.Run("click OverUI.ResponseQOverBtn MenuBtn"));
        Assert.Equal((GameState.PROGRESS, true), (GameR.gameState, O.slider.gameObject.activeSelf));
        Game.Run("wait 0.5");
        Assert.Equal((0, GameState.MENU), (Application.loadedLevel, GameR.gameState));
    }

    /// <summary>
    /// Closing the pop-up returns to the state it opened from (SHOP here), and after the earlier
    /// showings the last ShowPopUp call leaves it hidden and the state untouched.
    /// </summary>
    [Fact]
    public void PopUpShowsAtMostThreeTimesAndClosingRestoresTheState() {
        Game.Start();
        PopUp p = PopUp.popUpScript;
        Game.Run("click Menu.MenuBtnResponse Shop", "call PopUp.ShowPopUp true");
        Assert.Equal((true, GameState.POPUP), (p.popUpObj.activeSelf, GameR.gameState));
        string o = Game.Run("click PopUp.ResponsePopupBtn Game1", "click PopUp.ResponsePopupBtn Game2", "click PopUp.ResponsePopupBtn Close");
        Assert.Contains("OpenDownload(com.gs.gunshoot)", o);
        Assert.Contains("OpenDownload(com.deadstrike.ds)", o);
        Assert.Equal((false, GameState.SHOP), (p.popUpObj.activeSelf, GameR.gameState));
        Game.Run("call PopUp.ShowPopUp true", "call PopUp.ShowPopUp false", "call PopUp.ShowPopUp true", "call PopUp.ShowPopUp false", "call PopUp.ShowPopUp true");
        Assert.Equal((false, GameState.SHOP), (p.popUpObj.activeSelf, GameR.gameState));
    }
}
