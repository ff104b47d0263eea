/*
 * Drives the Store menu by clicking buttons and checks which panel shows, the game state, coins
 * and saved data. Menu buttons open the store on a tab and the store's own buttons switch tabs,
 * buy, or call the platform through currentActivity, which shows up in Game.Run's returned log.
 * Timed steps such as loading a scene only finish after a "wait". Several tests restart with
 * Game.Start(data: Game.Data) to prove purchases were stored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Each tab sets its own state and shows only its panel inside the open store; Back hides the
    /// store and returns to the menu.
    /// </summary>
    [Fact]
    public void TabsOpenOnePanelEachAndBackReturnsToTheMenu() {
        Game.Start();
        Store s = Store.storeScript;
        Game.Run("click Menu.MenuBtnResponse Weapon");
        Assert.False(Menu.menuScript.menuObj.activeSelf);
        foreach (var (btn, panel, state) in new[] { ("Shop", s.shop, GameState.SHOP), ("Defense", s.defense, GameState.DEFENSE),
            ("Set", s.set, GameState.SET), ("Weapon", s.weapon, GameState.WEAPON), ("TabMap", s.map, GameState.MAP) }) {
            Game.Run("click Store.StoreBtnResponse " + btn);
            Assert.Equal(state, GameR.gameState);
            Assert.True(panel.activeSelf && s.storeObj.activeSelf);
            Assert.Single(new[] { s.map, s.weapon, s.shop, s.defense, s.set }, p => p.activeSelf);
        }
        Assert.Equal("Map", s.labelName.text);
        Game.Run("click Store.StoreBtnResponse Back");
        Assert.Equal((false, true, GameState.MENU), (s.storeObj.activeSelf, Menu.menuScript.menuObj.activeSelf, GameR.gameState));
        // With sniper level 6 on map entry 2, ACHV sends 6 to the achievements call; FreeCoins
        // adds 5000 to the starting 15000.
        GameR.modeManager.setSniperModeLevel(2, 6);
        string o = Game.Run("click Store.StoreBtnResponse Rate", "click Store.StoreBtnResponse ACHV", "click Store.StoreBtnResponse Game1", "click Store.StoreBtnResponse FreeCoins");
        Assert.Contains("currentActivity.rateGame()", o);
        Assert.Contains("currentActivity.ShowAchievementsRequested(6)", o);
        Assert.Contains("currentActivity.OpenDownload(com.gs.gunshoot)", o);
        Assert.Equal(20000, PlayerRManager.player.coins);
    }

    /// <summary>
    /// The map tab lists the best sniper level per map, so level 4 on entry 1 shows as the second
    /// label.
    /// </summary>
    [Fact]
    public void MapTabShowsBestLevelsAndOpensLevelSelectOrALeaderboard() {
        Game.Start();
        GameR.modeManager.setSniperModeLevel(1, 4);
        Game.Run("click Menu.MenuBtnResponse TabMap");
        Assert.Equal(new[] { "1", "4", "1", "1" }, Store.storeScript.rankScores.Select(l => l.text));
        Assert.Contains("ShowLeaderboardsRequested(4, 2)", Game.Run("click Store.MapBtnResponse Rank2"));
        // Map2 selects map 2 and opens level select. Its best level is 4, so Level5 is refused and
        // Level3 taken.
        Game.Run("click Store.MapBtnResponse Map2");
        Assert.Equal((2, GameState.LEVEL), (GameR.mapManager.curMapIndex, GameR.gameState));
        Assert.True(LevelS.levelScript.levelObj.activeSelf);
        Assert.False(Store.storeScript.storeObj.activeSelf);
        Game.Run("click LevelS.LevelBtnResponse Level5", "click LevelS.LevelBtnResponse Level3");
        Assert.Equal(3, GangsterManagerS.curSelectLevel);
    }

    /// <summary>
    /// Clips for the locked M4A1 are refused and free. Unlocking costs 6000 and five clips at 25
    /// each add 10 clips: 15000 - 6000 - 125.
    /// </summary>
    [Fact]
    public void WeaponsAreSelectedBoughtEquippedAndGetClips() {
        Game.Start();
        Store s = Store.storeScript;
        Game.Run("click Menu.MenuBtnResponse Weapon", "click Store.WeaponBtnResponse LW3");
        Assert.Equal("M4A1", s.wpName.text);
        Assert.True(s.wpPrice.transform.parent.gameObject.activeSelf);
        Game.Run("click Store.WeaponBtnResponse BuyClipsButton");
        Assert.Equal(GameStringR.cantBuyBullet, ShowMessage.msg.msgLabel.text);
        Assert.Equal(15000, PlayerRManager.player.coins);
        Game.Run("click Store.WeaponBtnResponse UnlockButton", "click Store.WeaponBtnResponse BuyClipsButton");
        Assert.Equal(15000 - 6000 - 5 * 25, PlayerRManager.player.coins);
        Assert.Equal((true, true, "10"), (s.equip.activeSelf, s.buyClips.activeSelf, s.clips.text));
        Assert.Contains("Sound: equip", Game.Run("click Store.WeaponBtnResponse LW1", "click Store.WeaponBtnResponse EquipButton"));
        // After a restart the equipped gun is 0 and weapon 2 is still owned with its 10 clips.
        Game.Start(data: Game.Data);
        Assert.Equal(0, PlayerRManager.player.curSelectedMainGun);
        Assert.Equal((true, 10), (GameR.weaponManager.GetWeapon(2).active, GameR.weaponManager.GetWeapon(2).clips));
    }

    /// <summary>
    /// With 100 coins the 6000 unlock fails: coins, ownership and the equipped gun (1 by default)
    /// are unchanged.
    /// </summary>
    [Fact]
    public void BuyingWithoutEnoughCoinsChangesNothing() {
        Game.Start();
        PlayerRManager.player.setCoins(100);
        Game.Run("click Menu.MenuBtnResponse Weapon", "click Store.WeaponBtnResponse LW4", "click Store.WeaponBtnResponse UnlockButton");
        Assert.Equal((100, false, 1), (PlayerRManager.player.coins, GameR.weaponManager.GetWeapon(3).active, PlayerRManager.player.curSelectedMainGun));
        Assert.Equal("Not enough coins!", ShowMessage.msg.msgLabel.text);
    }

    /// <summary>
    /// With the "unity" start the two buttons raise coins from 15000 to 25000, and the store label
    /// follows.
    /// </summary>
    [Fact]
    public void ShopButtonsOpenTheRewardedAd() {
        Game.Start("unity");
        Game.Run("click Menu.MenuBtnResponse Shop", "click Store.ShopBtnResponse CoinsButton", "click Store.ShopBtnResponse WatchAdButton");
        Assert.Equal(25000, PlayerRManager.player.coins);
        Assert.Equal("25000", Store.storeScript.coins.text);
    }

    /// <summary>
    /// Add twice makes 3 medkits at 50 each, so buying costs 150 (14850 left). The first defense
    /// upgrade costs 500 and the next needs 1000.
    /// </summary>
    [Fact]
    public void DefenseTabBuysMedkitsAndUpgradesDefense() {
        Game.Start();
        Store s = Store.storeScript;
        Game.Run("click Menu.MenuBtnResponse Defense", "click Store.DefenseBtnResponse Add", "click Store.DefenseBtnResponse Add");
        Assert.Equal(("3", "150"), (s.medicalCount.text, s.medicalPrice.text));
        Game.Run("click Store.DefenseBtnResponse BuyM");
        Assert.Equal((3, "3", 14850), (GameR.propManager.getMedical().count, s.medical.text, PlayerRManager.player.coins));
        Game.Run("click Store.DefenseBtnResponse Upgrade");
        Assert.Equal((1, 14350, "Defense:1"), (PlayerRManager.player.deflevel, PlayerRManager.player.coins, s.defensePoint.text));
        Assert.Contains("Need 1000 Coins.", s.updateToNeed.text);
    }

    /// <summary>
    /// The sensitivity slider starts at 0.4; 0.8 gives 1.8 and smooth slider 0.15 gives 0.5 in
    /// GameR and the labels.
    /// </summary>
    [Fact]
    public void SettingSlidersSetSensitivityAndSmoothSpeed() {
        Game.Start();
        Store s = Store.storeScript;
        Game.Run("click Menu.MenuBtnResponse Set");
        Assert.Equal(0.4f, s.sensitivity.value, 3);
        Game.Run("slide Store.sensitivity 0.8 OnSSliderChange", "slide Store.smoothSpeedSlider 0.15 OnSSliderChange2");
        Assert.Equal(1.8f, GameR.sensitivityValue, 3);
        Assert.Equal(0.5f, GameR.smoothSpeed, 3);
        Assert.Equal(("1.80", "0.50"), (s.sensitivityV.text, s.smoothSpeedLabel.text));
    }

    /// <summary>
    /// Escape goes back one screen: store to menu, level select to map. From the map a further
    /// Escape does not quit; one more from the menu calls Application.Quit.
    /// </summary>
    [Fact]
    public void EscapeBacksOutOneScreenAndQuitsFromTheMenu() {
        Game.Start();
        Game.Run("click Menu.MenuBtnResponse Shop", "key Escape");
        Assert.Equal((GameState.MENU, true, false), (GameR.gameState, Menu.menuScript.menuObj.activeSelf, Store.storeScript.storeObj.activeSelf));
        Game.Run("click Menu.MenuBtnResponse Play", "key Escape");
        Assert.Equal((GameState.MAP, false), (GameR.gameState, LevelS.levelScript.levelObj.activeSelf));
        Game.Run("key Escape");
        Assert.False(EngineLoop.quit);
        Assert.Contains("Application.Quit", Game.Run("key Escape"));
        Assert.True(EngineLoop.quit);
    }

    /// <summary>
    /// Play opens level select on the highest unlocked level (3); Store Play then shows an
    /// interstitial and the loading panel, and map1 loads after half a second.
    /// </summary>
    [Fact]
    public void PlayOpensLevelSelectThenLoadsTheMapWithAnAd() {
        Game.Start();
        GameR.modeManager.setSniperModeLevel(0, 3);
        Game.Run("click Menu.MenuBtnResponse Play");
        Assert.Equal((GameState.LEVEL, true), (GameR.gameState, LevelS.levelScript.levelObj.activeSelf));
        string o = Game.Run("click Store.StoreBtnResponse Play");
        Assert.Contains("AdMob interstitial shown", o);
        Assert.True(Store.storeScript.loading.activeSelf);
        Assert.Equal(3, GangsterManagerS.curSelectLevel);
        Assert.Contains("Scene loaded: map1", Game.Run("wait 0.5"));
        Assert.Equal(1, Application.loadedLevel);
    }
}
