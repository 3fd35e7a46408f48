/*
 * Checks the menu scene by sending Host the click and key lines a player would give, then reading
 * back which objects are shown, Text contents, PlayerPrefs and the log. Some tests first go
 * through the game scene with Play and Kill and come back, so that coins earned there can be spent
 * in the store. Prices and rewards appear only as differences between PlayerPrefs values. A
 * purchase with real money is answered by setting a private static field of StoreInventory through
 * reflection.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartsWithTheMainScreenAndCoins()
	{
		// 1000 is the balance each test starts from; the store and gun tests below measure prices
		// against it.
		Assert.Equal("1000", TextOf("CoinsAmount"));
		Assert.True(Shown("MainScreen"));
		Assert.False(Shown("LoadingScreen"));
		Assert.False(Shown("Quit_ConfirmationPopUp"));
	}

	[Fact]
	public void FirstLaunchSetsTheGunsAndStartingValuesOnce()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex0"));
		Assert.All(Enumerable.Range(1, 8), i => Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex" + i)));
		Assert.Equal(2, PlayerPrefs.GetInt("HealthPacks"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalAmo"));
		// Coins set after start must survive a reload of scene 0. The wait lets the reloaded menu
		// run, and showing 5 rather than 1000 means the first-launch values are not written again.
		PlayerPrefs.SetInt("Coins", 5);
		Engine.Load(0);
		Do("wait 0.1");
		Assert.Equal("5", TextOf("CoinsAmount"));
	}

	[Fact]
	public void LevelChoiceLeadsToTheGunScreen()
	{
		Do("click showLevelScreen");
		Assert.True(Shown("LevelScreen"));
		Assert.False(Shown("MainScreen"));
		Do("click showMissionScreen", "click Level3");
		Assert.Equal(3, MenuUIManager.levelindex);
		Assert.True(Shown("GunsScreen"));
		Assert.False(Shown("MissionScreen"));
	}

	[Fact]
	public void PlayShowsTheLoadingBarThenTheGame()
	{
		Do("click showLevelScreen", "click showMissionScreen", "click Level2", "click PlayGame");
		Assert.True(Shown("LoadingScreen"));
		// The short wait lets the asynchronous load report progress before it ends. The longer
		// wait ends on scene 1, showing the chosen mission index.
		Do("wait 0.02");
		Assert.True(GameObject.Find("loading").GetComponent<Slider>().value > 0f);
		Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("2", TextOf("MissionindexText"));
	}

	[Fact]
	public void SettingsPopupAnimatorsComeBackOn()
	{
		Do("click showLevelScreen");
		Assert.False(MenuUIManager.Instance.Setting_Popup.enabled);
		Do("click levelBack", "click On_Setting");
		Assert.True(MenuUIManager.Instance.Setting_Popup.enabled);
		Assert.True(MenuUIManager.Instance.Setting_Button.enabled);
	}

	[Fact]
	public void QuitAsksThenEnds()
	{
		Do("click Quit");
		Assert.True(Shown("Quit_ConfirmationPopUp"));
		Assert.False(Shown("SettingArea"));
		Do("click Quit_No");
		Assert.False(Shown("Quit_ConfirmationPopUp"));
		Assert.True(Shown("SettingArea"));
		// Run is called directly because Do drops its result, and Run is expected to return false
		// on the confirmed quit.
		Host.Run("click Quit");
		Assert.False(Host.Run("click Quit_Yes"));
	}

	[Fact]
	public void MoreGamesLinksOpenTheirPages()
	{
		Do("click Game2Link");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game2", Log.ToString());
	}

	[Fact]
	public void PAndRKeysStopAndRestartTime()
	{
		Do("key P");
		Assert.Equal(0f, Time.timeScale);
		Do("key R");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void StoreScreensScrollAndClose()
	{
		Do("click showStoreScreen");
		Assert.False(Shown("MainScreens"));
		// Four Next clicks take ObjectIndex from 0 to 4, and Previous brings it back to 3, whose
		// object must be enabled until the screen is left.
		Do("click ShowHealthScreen", "click HealthScreen.Next", "click HealthScreen.Next", "click HealthScreen.Next", "click HealthScreen.Next");
		Assert.Equal(4, HealthScreen.Instance.ObjectIndex);
		Do("click HealthScreen.Previous");
		Assert.Equal(3, HealthScreen.Instance.ObjectIndex);
		Assert.True(HealthScreen.Instance.Object3.enabled);
		Do("click BackHealthScreen");
		Assert.False(HealthScreen.Instance.Object3.enabled);
		Assert.True(Shown("StoreScreen"));
		Do("click BackStore");
		Assert.True(Shown("MainScreens"));
		Assert.True(Shown("SettingArea"));
	}

	[Fact]
	public void PackBoughtWithCoinsEarnedInTheGame()
	{
		Play(2);
		Do("click taptoPlay");
		// Level 2 pays its 10000 reward on top of the starting 1000, giving 11000. The pack two
		// Next clicks away then costs 10000 (11000 down to 1000) and adds 15 to the 2 starting
		// packs, giving 17.
		Kill(6);
		Do("wait 3.5", "click On_MainMenu", "wait 0.1");
		Assert.Equal("11000", TextOf("CoinsAmount"));
		Do("click showStoreScreen", "click ShowHealthScreen", "click HealthScreen.Next", "click HealthScreen.Next", "click StoreConfirmationPopUp", "click StoreItem_Yes");
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(17, PlayerPrefs.GetInt("HealthPacks"));
		Assert.True(Shown("HealthScreenPack"));
	}

	[Fact]
	public void PackWithTooFewCoinsOpensThePopupAndOkReturns()
	{
		// This shield pack costs more than the 1000 coins, so the purchase stops at the popup and
		// the balance stays the same; ok closes the popup and returns to the pack screen.
		Do("click showStoreScreen", "click ShowSheildScreen", "click SheildScreen.Next", "click StoreConfirmationPopUp", "click StoreItem_Yes");
		Assert.True(Shown("NotEnoughCoinsPopupStore"));
		Assert.False(Shown("SheildScreenPack"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Do("click okStore");
		Assert.False(Shown("NotEnoughCoinsPopupStore"));
		Assert.True(Shown("SheildScreenPack"));
	}

	[Fact]
	public void GunBoughtWithCoins()
	{
		// With 6000 coins, buying the second gun (GunIndex1) leaves 1000, so that gun costs 5000.
		PlayerPrefs.SetInt("Coins", 6000);
		Do("click Level1", "click GunScreenScroller.Next", "click PurchaseGun", "click Yes");
		Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex1"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shown("GunsScreen"));
	}

	[Fact]
	public void GunWithTooFewCoinsOffersItsRealMoneyPrice()
	{
		Do("click Level1", "click GunScreenScroller.Next", "click GunScreenScroller.Next", "click PurchaseGun", "click Yes");
		Assert.True(Shown("NotEnoughCoinForGun"));
		// The price text is compared character for character, spaces and final symbol included, as
		// the screen sets it.
		Assert.Equal("2 . 99 ?", TextOf("Gun_Price"));
		Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex2"));
	}

	[Theory]
	[InlineData(false, "Lock")]
	[InlineData(true, "Unlock")]
	public void GunBoughtWithRealMoneyUnlocksOnlyWhenPaid(bool paid, string status)
	{
		// paid is static, so its value would outlast this test. The finally block sets it back to
		// false even if a click throws, because the next test runs in the same process.
		var answer = typeof(StoreInventory).GetField("paid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		answer.SetValue(null, paid);
		try
		{
			Do("click Level1", "click GunScreenScroller.Next", "click GunScreenScroller.Next", "click PurchaseGun", "click Yes", "click BuyGun");
		}
		finally
		{
			answer.SetValue(null, false);
		}
		Assert.Equal(status, PlayerPrefs.GetString("GunIndex2"));
		// GunIndex1 stays locked, so only the gun on screen, the third, changes.
		Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex1"));
		Assert.False(Shown("NotEnoughCoinForGun"));
		Assert.True(Shown("GunsScreen"));
	}

	[Fact]
	public void AdsXmlIsDownloadedIntoPlayerPrefs()
	{
		// The ads file is read from the WWW_ROOT folder that the base constructor sets, during
		// start, so its values are there before any click.
		Assert.Contains("Loaded ads XML", Log.ToString());
		Assert.Equal("banner-id-placeholder", PlayerPrefs.GetString("AdmobBanner"));
		Assert.Equal("2", PlayerPrefs.GetString("OnPlay"));
		Assert.Equal("3", PlayerPrefs.GetString("OnPause"));
	}

	[Fact]
	public void WithoutTheAdsFileNothingIsStored()
	{
		// With WWW_ROOT cleared, a second start makes the WWW stub fail with its 404 error. The
		// next test's constructor sets the variable again.
		System.Environment.SetEnvironmentVariable("WWW_ROOT", null);
		Host.Start();
		Assert.Contains("ERROR: 404 Not Found", Log.ToString());
		Assert.Equal("", PlayerPrefs.GetString("OnPlay"));
		// With no ad values stored, both ad moments must run without any exception text in the
		// log.
		Do("click XmlAds.OnPlay", "click OnPause");
		Assert.DoesNotContain("Exception", Log.ToString());
		Do("click showStoreScreen");
		Assert.True(Shown("StoreScreen"));
	}

	[Theory]
	[InlineData("OnPlay", "Ads: Heyzap interstitial")]
	[InlineData("OnExit", "Ads: AdMob interstitial")]
	[InlineData("OnReplay", "Ads: Unity Ads video")]
	[InlineData("OnNext", "Ads: AdMob interstitial")]
	[InlineData("OnHome", "Ads: Heyzap interstitial")]
	[InlineData("OnPause", "Ads: Unity Ads video")]
	public void EachMomentShowsTheAdOfItsNetwork(string moment, string ad)
	{
		// Clearing the log leaves only this click's output, which must be exactly one ad line.
		Log.GetStringBuilder().Clear();
		Do("click XmlAds." + moment);
		Assert.Equal(ad, Log.ToString().Trim());
	}

	[Fact]
	public void AMomentThatIsNotANumberShowsNoAd()
	{
		// A value that is not a number under Next makes the OnNext click log a FormatException and
		// no ad line.
		PlayerPrefs.SetString("Next", "soon");
		Log.GetStringBuilder().Clear();
		Do("click OnNext");
		Assert.StartsWith("FormatException", Log.ToString());
		Assert.DoesNotContain("Ads:", Log.ToString());
	}

	[Fact]
	public void StoreDemoWindowOpens()
	{
		// The store demo window is expected to be up already at start, with its opening line in
		// the log.
		Assert.True(Shown("ExampleWindow"));
		Assert.Contains("Soomla store window opened", Log.ToString());
	}
}
