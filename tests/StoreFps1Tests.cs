/*
 * Drives the StoreFps1 screen by clicking named buttons and checks panels, game state, coins and
 * saved progress. Clicks go through StoreFps1.OnClick with the button name, while "slide" and
 * "type" set a control's value and call the named handler. Mode buttons fill a level grid under
 * S.level, whose child objects the helpers below read by name. Several tests restart with
 * Game.Start(data: Game.Data) to prove a purchase was stored.
 */
using UnityEngine;
using Xunit;

public class StoreFps1Tests
{
    /// <summary>
    /// Shorthand for the single store script every test reads.
    /// </summary>
    static StoreFps1 S => StoreFps1.storeScript;

    /// <summary>
    /// Colour of a grid slot's background, which differs for the selected, unlocked and locked
    /// levels.
    /// </summary>
    static UISprite Background(int slot) => S.level.FindChild("Level" + slot).FindChild("Background").GetComponent<UISprite>();

    /// <summary>
    /// Whether star number star (1 to 3) is lit on grid slot slot.
    /// </summary>
    static bool Star(int slot, int star) => S.level.FindChild("Level" + slot).FindChild("Stars" + star).gameObject.activeSelf;

    /// <summary>
    /// The level number printed on grid slot slot, which changes with the page.
    /// </summary>
    static string Num(int slot) => S.level.FindChild("Level" + slot).FindChild("Num1").GetComponent<UILabel>().text;

    /// <summary>
    /// Each tab sets its own state and highlight index; ShopBtn and CoinsBtn share the shop panel,
    /// and rankBtn sets the WEAPON state. Assert.Single proves that opening a tab hides the others.
    /// </summary>
    [Fact]
    public void TabsShowTheirPanelAndExitReturnsToTheMenu() {
        Game.Start();
        foreach (var (btn, panel, state, tab) in new[] { ("weaponBtn", S.wpFps1, GameState.WEAPON, 1), ("ShopBtn", S.shopFps1, GameState.SHOP2, 2),
            ("LevelBtn", S.mapFps1, GameState.LEVEL, 0), ("CoinsBtn", S.shopFps1, GameState.SHOP2, 2), ("SettingBtn", S.setFps1, GameState.SETTING, 4),
            ("rankBtn", S.rankFps1, GameState.WEAPON, 3) }) {
            Game.Run("click StoreFps1.OnClick " + btn);
            Assert.Equal(state, GameR.gameState);
            Assert.True(panel.activeSelf && S.selectedTab[tab].gameObject.activeSelf);
            Assert.Single(new[] { S.wpFps1, S.shopFps1, S.setFps1, S.mapFps1, S.rankFps1 }, p => p.activeSelf);
        }
        Game.Run("click StoreFps1.OnClick ExitBtn");
        Assert.Equal((false, true, GameState.MENU), (S.storeFps1.activeSelf, MenuFps1.menuScript.menuObj.activeSelf, GameR.gameState));
    }

    /// <summary>
    /// The M4A1 (slot 3, wpList[2]) costs 6000 and is drawn at 220 by 90. Buying equips it and one
    /// clip purchase gives 10 clips for 125 coins, so coins go 15000 - 6000 - 125.
    /// </summary>
    [Fact]
    public void WeaponsAreBoughtEquippedAndDrawnAtTheMeasuredScale() {
        Game.Start();
        Game.Run("click StoreFps1.OnClick WeaponW3");
        Assert.Equal(("M4A1", "6000", 220, 90), (S.wpName.text, S.price.text, S.weapon.width, S.weapon.height));
        Assert.Equal((true, false, true), (S.buyBtn.activeSelf, S.buyClipBtn.activeSelf, S.wpList[2].FindChild("lock").gameObject.activeSelf));
        Game.Run("click StoreFps1.OnClick BuyBtn", "click StoreFps1.OnClick BuyClipBtn");
        Assert.Equal((15000 - 6000 - 125, "10", 2), (PlayerRManager.player.coins, S.clips.text, PlayerRManager.player.curSelectedMainGun));
        Assert.Equal((true, false), (S.equip.activeSelf, S.wpList[2].FindChild("Price").gameObject.activeSelf));
        Game.Run("click StoreFps1.OnClick WeaponW1", "click StoreFps1.OnClick EquipBtn");
        Assert.Equal(0, PlayerRManager.player.curSelectedMainGun);
        // Clips for a weapon not yet owned are refused with GameStringR.cantBuyBullet and cost
        // nothing.
        Game.Run("click StoreFps1.OnClick WeaponW4", "click StoreFps1.OnClick BuyClipBtn");
        Assert.Equal(GameStringR.cantBuyBullet, ShowMessage.msg.msgLabel.text);
        Assert.Equal(15000 - 6000 - 125, PlayerRManager.player.coins);
    }

    /// <summary>
    /// mission02 just selects map 2 and highlights maps[1]. Map 3 is locked at 5000, so mission03
    /// buys and selects it in one click (15000 to 10000). With 100 coins, mission05 changes neither
    /// map nor coins.
    /// </summary>
    [Fact]
    public void MissionsPickAMapAndBuyALockedOne() {
        Game.Start();
        Game.Run("click StoreFps1.OnClick mission02");
        Assert.Equal((2, true), (GameR.mapManager.curMapIndex, S.maps[1].gameObject.activeSelf));
        Transform lock3 = S.maps[2].parent.FindChild("lock COIN");
        Assert.Equal((true, "5000"), (lock3.gameObject.activeSelf, lock3.FindChild("Result").GetComponent<UILabel>().text));
        Game.Run("click StoreFps1.OnClick mission03");
        Assert.Equal((3, 10000, false), (GameR.mapManager.curMapIndex, PlayerRManager.player.coins, lock3.gameObject.activeSelf));
        PlayerRManager.player.setCoins(100);
        Game.Run("click StoreFps1.OnClick mission05");
        Assert.Equal((3, 100), (GameR.mapManager.curMapIndex, PlayerRManager.player.coins));
        Game.Start(data: Game.Data);
        // After a restart the bought map stays active and the unbought one stays inactive.
        Assert.Equal((true, false), (GameR.mapManager.GetMapByIndex(2).active, GameR.mapManager.GetMapByIndex(4).active));
    }

    /// <summary>
    /// With level 3 unlocked and 2 stars on level 2, opening BreakBomb selects level 3 and shows
    /// the stars. The selected slot's colour has green 0.749, unlocked slots 1 and locked ones
    /// 0.2196.
    /// </summary>
    [Fact]
    public void ModesShowTheirLevelGridWithColoursAndStars() {
        Game.Start();
        GameR.modeManager.setBombBreakModeLevel(0, 3);
        GameR.modeManager.setStars(GameMode.BreakBomb, 0, 2, 2);
        Game.Run("click StoreFps1.OnClick 02BreakBombBtn");
        Assert.Equal((true, "CHOOSE LEVEL", true), (S.selectModes[1].gameObject.activeSelf, S.modeDesc.text, S.level.gameObject.activeSelf));
        Assert.Equal(3, BreakBombModeManager.curSelectLevel);
        Assert.Equal((true, true, false), (Star(2, 1), Star(2, 2), Star(2, 3)));
        Assert.Equal(new Color(1, 0.7490196f, 0, 0.85882354f), Background(3).color);
        Assert.Equal((1f, 0.219607843f), (Background(1).color.g, Background(4).color.g));
        // Level2 is taken and Level5, still locked, is refused, so slot 3 falls back to the
        // unlocked colour.
        Game.Run("click StoreFps1.OnClick Level2", "click StoreFps1.OnClick Level5");
        Assert.Equal((2, 0.7490196f, 1f), (BreakBombModeManager.curSelectLevel, Background(2).color.g, Background(3).color.g));
        Game.Run("click StoreFps1.OnClick 03RescueHostageBtn");
        Assert.Equal((GameMode.HostageRescue, true), (GameR.modeManager.curMode, S.selectModes[2].gameObject.activeSelf));
        // Competitive mode swaps the level grid for the enemy and AI settings; Add raises the
        // enemy count to 6, and slider 0.376 gives ai 37, so 37.6 is cut down, not rounded.
        Game.Run("click StoreFps1.OnClick 01CompetitiveBtn", "click StoreFps1.OnClick Add", "slide StoreFps1.eAiSlider 0.376 AiSliderChange");
        Assert.Equal((true, false, "6", 37), (S.gangsterAndAiSet.gameObject.activeSelf, S.level.gameObject.activeSelf, S.eCount.text, GangsterQModeManager.ai));
    }

    /// <summary>
    /// Reduce never takes the medkit count below 1 or the enemy count below 2, even after four
    /// clicks.
    /// </summary>
    [Fact]
    public void CountsAndPagesStopAtTheirFloor() {
        Game.Start();
        Game.Run("click Menu.MenuBtnResponse Defense", "click Store.DefenseBtnResponse Reduce");
        Assert.Equal("1", Store.storeScript.medicalCount.text);
        Game.Run("click StoreFps1.OnClick 01CompetitiveBtn");
        for (int i = 0; i < 4; i++) {
            Game.Run("click StoreFps1.OnClick Reduce");
        }
        Assert.Equal((2, "2"), (GangsterQModeManager.eCount, S.eCount.text));
        // Each grid page holds nine levels, so after NextBtn the first slot reads 10; PreBtn from
        // the first page stays there.
        Game.Run("click StoreFps1.OnClick 02BreakBombBtn", "click StoreFps1.OnClick NextBtn");
        Assert.Equal("10", Num(1));
        Game.Run("click StoreFps1.OnClick PreBtn", "click StoreFps1.OnClick PreBtn");
        Assert.Equal("1", Num(1));
    }

    /// <summary>
    /// The rank panel shows each mode's best level per map: BreakBomb level 4 in entry 1,
    /// HostageRescue 2 in entry 0 and 1 competitive win in entry 0. The click-path buttons and
    /// ACBtn send the leaderboard and achievement calls checked below.
    /// </summary>
    [Fact]
    public void RankShowsEachModesBestAndOpensLeaderboardsAndAchievements() {
        Game.Start();
        GameR.modeManager.setBombBreakModeLevel(1, 4);
        GameR.modeManager.setHostageRescueModeLevel(0, 2);
        PlayerRManager.player.setCTJ(true, 3, 1);
        Game.Run("click StoreFps1.OnClick rankBtn");
        Assert.Equal(("4", "2", "1"), (S.levelModes[1].text, S.hostageModes[0].text, S.customModes[0].text));
        string o = Game.Run("click StoreFps1.OnClick Map2/Map1Mode1", "click StoreFps1.OnClick Map1/Map1Mode2",
            "click StoreFps1.OnClick Map1/Map1Mode3", "click StoreFps1.OnClick ACBtn");
        Assert.Contains("ShowLeaderboardsRequested(4, 2)", o);
        Assert.Contains("ShowLeaderboardsRequested(1, 5)", o);
        Assert.Contains("ShowLeaderboardsRequested(2, 9)", o);
        Assert.Contains("ShowAchievementsRequested(4)", o);
    }

    /// <summary>
    /// With the "unity" start the free-coins button adds 5000 and shows the extra video button,
    /// which starts a Chartboost rewarded video; with "chartboost" that button stays hidden.
    /// </summary>
    [Fact]
    public void FreeCoinsPlayRewardedVideos() {
        Game.Start("unity");
        Game.Run("click StoreFps1.OnClick ShopBtn", "click StoreFps1.OnClick FreeCoinsBtn");
        Assert.True(S.wVFreeCoinsBtn.activeSelf);
        Assert.Equal(20000, PlayerRManager.player.coins);
        Assert.Contains("Chartboost rewarded video shown", Game.Run("click StoreFps1.OnClick WVFreeCoinsBtn"));
        Game.Start("chartboost");
        Game.Run("click StoreFps1.OnClick ShopBtn");
        Assert.False(S.wVFreeCoinsBtn.activeSelf);
    }

    /// <summary>
    /// Typing 250 and upgrading adds 250 defense for 250 coins. Slider 0.8 reads as sensitivity
    /// 1.80 and 0.15 as smooth speed 0.50.
    /// </summary>
    [Fact]
    public void SettingsUpgradeDefenseByTheTypedAmountAndSetSliders() {
        Game.Start();
        Game.Run("click StoreFps1.OnClick SettingBtn", "type StoreFps1.input 250", "click StoreFps1.OnClick Upgrade",
            "slide StoreFps1.sensitivity 0.8 SensitivityChange", "slide StoreFps1.smoothSpeedSlider 0.15 SmoothSpeedChange");
        Assert.Equal((250f, 14750, "Defense:250"), (PlayerRManager.player.defense, PlayerRManager.player.coins, S.defense.text));
        Assert.Equal(("Adjust Sensitivity:1.80", "Smooth Speed:0.50"), (S.sensitivityValue.text, S.smoothSpeedLabel.text));
    }

    /// <summary>
    /// Text, negatives, zero, decimals and empty input all leave defense at 0 and coins at 15000.
    /// </summary>
    [Fact]
    public void TypedAmountThatIsNotAPositiveWholeNumberDoesNothing() {
        Game.Start();
        foreach (string typed in new[] { "abc", "-5", "0", "2.5", "" }) {
            Game.Run("type StoreFps1.input " + typed, "click StoreFps1.OnClick Upgrade");
        }
        Assert.Equal((0f, 15000), (PlayerRManager.player.defense, PlayerRManager.player.coins));
    }

    /// <summary>
    /// PlayBtn shows the progress slider in PROGRESS state and ignores tab clicks while loading.
    /// The slider is full after 0.2 seconds and map 2 loads 0.3 seconds later, with sensitivity 1.8
    /// saved to PreviewLabs.PlayerPrefs.
    /// </summary>
    [Fact]
    public void PlayLoadsTheMapBehindTheProgressBarAndHostageRescueBriefsFirst() {
        Game.Start();
        Game.Run("click StoreFps1.OnClick mission02", "slide StoreFps1.sensitivity 0.8 SensitivityChange", "click StoreFps1.OnClick PlayBtn");
        Assert.Equal((GameState.PROGRESS, true), (GameR.gameState, S.slider.gameObject.activeSelf));
        Game.Run("click StoreFps1.OnClick weaponBtn");
        Assert.False(S.wpFps1.activeSelf);
        Game.Run("wait 0.2");
        Assert.Equal(1f, S.slider.value);
        Game.Run("wait 0.3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1.8f, PreviewLabs.PlayerPrefs.GetFloat(GameR.SensitivityValue, 0), 3);
        Game.Start();
        // HostageRescue stops at the LEVEL briefing, and only its start button loads map1.
        Game.Run("click StoreFps1.OnClick 03RescueHostageBtn", "click StoreFps1.OnClick PlayBtn");
        Assert.Equal((true, GameState.LEVEL), (LevelInfoFps1.levelInfoFps1.infoObj.activeSelf, GameR.gameState));
        Assert.Contains("Scene loaded: map1", Game.Run("call LevelInfoFps1.StartBtnResponse", "wait 0.5"));
    }
}
