using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void StartCreatesTheBannerLoadsTheAdsAndHidesTheLoadingScreen() {
        Assert.Contains("AdMob banner shown", Game.Start());
        Assert.True(Loading.loadScript.loadingObj.activeSelf);
        Game.Run("wait 1");
        Assert.False(Loading.loadScript.loadingObj.activeSelf);
        Assert.True(Ads.ads.rewardBasedVideo.IsLoaded());
    }

    [Fact]
    public void InterstitialsShowThroughEveryEntryPoint() {
        Game.Start();
        Assert.Contains("getShowAdsIndex returned 1", Game.Run("call Ads.getShowAdsIndex"));
        Assert.Contains("AdMob interstitial shown", Game.Run("call Ads.showAdMobInterstitial"));
        Assert.Contains("Chartboost interstitial shown", Game.Run("call Ads.ShowAllAdsByIndex 0"));
        Assert.Contains("AdMob interstitial shown", Game.Run("call Ads.ShowAllAdsByIndex 1"));
        Assert.Contains("Chartboost interstitial shown", Game.Run("call Ads.showChartboost"));
        Assert.Contains("showChartboostOnly returned True", Game.Run("call Ads.showChartboostOnly"));
        Assert.Contains("showAdMobInterstitialOnly returned True", Game.Run("call Ads.showAdMobInterstitialOnly"));
        Assert.Contains("interstitial shown", Game.Run("call Ads.showAllAds"));
        Assert.Contains("Chartboost", Game.Run("call Ads.showChartboostTest"));
    }

    [Fact]
    public void InterstitialFallbackOrdersFollowTheNetworksThatFill() {
        // With AdMob giving no fill, the Unity Ads video is expected in its place, and
        // showAdMobInterstitialOnly must return False yet still show that video.
        Game.Start("admob");
        Assert.Contains("Unity Ads video shown", Game.Run("call Ads.showAdMobInterstitial"));
        string admobOnly = Game.Run("call Ads.showAdMobInterstitialOnly");
        Assert.Contains("returned False", admobOnly);
        Assert.Contains("Unity Ads video shown", admobOnly);
        Game.Start("admob,unity");
        Assert.Contains("Chartboost interstitial shown", Game.Run("call Ads.showAdMobInterstitial"));
        Assert.Equal(0, Ads.rV);
        Game.Start("chartboost");
        Assert.Contains("Unity Ads video shown", Game.Run("call Ads.showChartboost"));
        Assert.Contains("showChartboostOnly returned False", Game.Run("call Ads.showChartboostOnly"));
        Game.Start("chartboost,unity");
        Assert.Contains("AdMob interstitial shown", Game.Run("call Ads.showChartboost"));
        Assert.Equal(1, Ads.rV);
    }

    [Fact]
    public void BannerHidesAndShows() {
        Game.Start();
        Assert.Contains("AdMob banner hidden", Game.Run("call Ads.hideAdmob"));
        Assert.Contains("AdMob banner displayed", Game.Run("call Ads.displayAdmob"));
    }

    [Fact]
    public void RewardedVideoGives5000CoinsThroughEitherNetwork() {
        // Each pair names the network that gives no fill and the rewarded video expected in its
        // place, so both paths to the reward are covered.
        foreach (var (noFill, shown) in new[] { ("unity", "AdMob rewarded video shown"), ("admob", "Unity Ads rewardedVideo shown") }) {
            Game.Start(noFill);
            Assert.Contains(shown, Game.Run("call UnityAds.ShowRewordAds"));
            Assert.Equal(20000, PlayerRManager.player.coins);
            Assert.Equal("Get 5000 Coins!", ShowMessage.msg.msgLabel.text);
            Assert.Equal("20000", Store.storeScript.coins.text);
            // Restarting on the same data folder checks that the coins were saved, not only held
            // in memory.
            Game.Start(noFill, Game.Data);
            Assert.Equal(20000, PlayerRManager.player.coins);
        }
        // This runs on the last restart, where AdMob gives no fill and Unity Ads is ready.
        Assert.Contains("Unity Ads video shown", Game.Run("call UnityAds.ShowAds"));
    }

    [Fact]
    public void AdListIsFetchedParsedSavedAndItsImagesDownloaded() {
        Game.Start();
        Game.Run("wait 0.2");
        string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/AdListServer/ads.xml"));
        Assert.Equal(xml, File.ReadAllText(Path.Combine(Game.Data, "WL.wat")));
        Assert.Equal(68, File.ReadAllBytes(Path.Combine(Game.Data, "gamea.png")).Length);
        Assert.True(File.Exists(Path.Combine(Game.Data, "gameb.png")));
        GameWLManager list = AdsWL.gameWLManager;
        Assert.Equal((3, 10f, 20f, 80f), (list.id, list.menuShowPos.x, list.menuShowPos.y, list.exitShowPos.y));
        GameWL b = list.gameWLs[1];
        Assert.Equal(("Game B", "com.example.gameb", 2, true, false, 120, 5), (b.name, b.package, b.adtype, b.bStoreShow, b.bMenuShow, b.showinterval, b.showcount));
    }

    [Fact]
    public void AdListAnswerWithNonZeroRcSavesNothing() {
        Game.Start();
        Game.Run("wait 0.2");
        string saved = Path.Combine(Game.Data, "WL.wat");
        File.Delete(saved);
        // getAdsRet is private, so it is called by reflection on a new AdsWL with a reply whose rc
        // is 1.
        typeof(AdsWL).GetMethod("getAdsRet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(new AdsWL(), new object[] { "{\"rc\":1,\"msg\":\"busy\",\"data\":\"<game><id>9</id></game>\"}" });
        Assert.Equal(1, AdsWL.ret);
        Assert.False(File.Exists(saved));
        // The id parsed at start must remain 3, not the 9 in the rejected reply, so nothing from
        // that reply was applied.
        Assert.Equal(3, AdsWL.gameWLManager.id);
    }
}
