/*
 * Checks the menu scene the base constructor leaves open: settings, level and weapon choice,
 * store, links, the exit flow, ads, scene loading and a few UI helpers. Tests press buttons with
 * Send or call components directly, then read PlayerPrefs, panel activity and the engine's printed
 * log, where a count of one shows a call was made exactly once. Engine.Reachability and
 * Engine.Answers are set to steer network checks and what the host returns for getType.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SettingsPanelRestoresSavesAndGoesBack()
	{
		// Prefs are set before the panel opens, so the dropdowns must read them on opening.
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Quality", 2);
		PlayerPrefs.SetInt("Difficulty", 1);
		Send("MainMenu", "SettingBtnClick");
		Assert.Equal(1, Get<Dropdown>("SoundDropdown").value);
		Assert.Equal(1, Get<Dropdown>("MusicDropdown").value);
		Assert.Equal(2, Get<Dropdown>("QualityDropdown").value);
		Assert.Equal(1, Get<Dropdown>("DifficultyDropdown").value);

		// Each dropdown change is saved to PlayerPrefs at once, with no button press or frame in
		// between.
		Get<Dropdown>("SoundDropdown").value = 0;
		Get<Dropdown>("MusicDropdown").value = 0;
		Get<Dropdown>("QualityDropdown").value = 1;
		Get<Dropdown>("DifficultyDropdown").value = 2;
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));

		// Back hides the settings panel and returns to the start panel.
		Send("SettingPanel", "BackBtn");
		Assert.False(Active("SettingPanel"));
		Assert.True(Active("StartPanel"));
	}

	[Fact]
	public void SplashPassesOnToTheMenuAndTheAdManagerLoadsItsInterstitial()
	{
		// Within the constructor's two frames, scene 0 has passed on to the menu and one
		// interstitial load was requested.
		Assert.Equal("menu", Engine.SceneName);
		Assert.Equal(1, Printed("InterstitialAd interstitial-unit LoadAd"));
	}

	[Fact]
	public void MainMenuOpensOnStartOrOnceOnLevelsAndHidesExitForType2()
	{
		Assert.True(Active("StartPanel"));
		Assert.False(Active("LevelPanel"));
		Assert.True(Active("ExitButton"));
		// Opening the menu makes one ad call, with argument 11.
		Assert.Equal(1, Printed("activity.showADS(11)"));

		// With ShowLevels set and getType answering 2, a reload opens directly on the level panel,
		// hides the exit button and resets ShowLevels to 0, so the levels show only once.
		PlayerPrefs.SetInt("ShowLevels", 1);
		Engine.Answers["getType"] = 2;
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		Engine.Frame(2);
		Assert.True(Active("LevelPanel"));
		Assert.False(Active("StartPanel"));
		Assert.False(Active("ExitButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowLevels"));
		// share points at the controller of the reloaded MainMenu, not the one before the reload.
		Assert.Same(Get<MainManueController>("MainMenu"), MainManueController.share);
	}

	[Fact]
	public void PlayOpensTheLevelPanel()
	{
		PlayerPrefs.SetInt("GameMode", 1);
		Send("MainMenu", "PlayButtonClick");
		// Play resets GameMode to 0 before opening the level panel, and makes one ad call with
		// argument 8.
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Assert.True(Active("LevelPanel"));
		Assert.Equal(1, Printed("activity.showADS(8)"));
	}

	[Fact]
	public void LinksOpenWhenOnlineElseTheNoNetworkPanel()
	{
		Send("MainMenu", "MoreGamesBtnClick");
		Send("MainMenu", "RateUsBtnClick");
		Send("MainMenu", "PrivacyBtnClick");
		// While reachable, each of the three buttons opens its own link once.
		Assert.Equal(1, Printed("OpenURL https://example.com/more-games"));
		Assert.Equal(1, Printed("OpenURL https://example.com/rate"));
		Assert.Equal(1, Printed("OpenURL https://example.com/privacy"));

		// Once unreachable, Rate Us shows the no-network panel and its link count stays at one.
		Engine.Reachability = NetworkReachability.NotReachable;
		Send("MainMenu", "RateUsBtnClick");
		Assert.True(Active("NoNetworkPanel"));
		Assert.Equal(1, Printed("OpenURL https://example.com/rate"));
	}

	[Fact]
	public void ShareSendsTheStoreLink()
	{
		Send("MainMenu", "ShareBtnClick");
		// Share puts the game's store page link in the log once.
		Assert.Equal(1, Printed("https://play.google.com/store/apps/details?id=com.example.shootergame"));
	}

	[Fact]
	public void SettingsAndStoreButtonsOpenTheirPanels()
	{
		Send("MainMenu", "SettingBtnClick");
		Send("MainMenu", "StoreBtnClick");
		Assert.True(Active("SettingPanel"));
		Assert.True(Active("StorePanel"));
		// Opening settings and the store together make one ad call with argument 1.
		Assert.Equal(1, Printed("activity.showADS(1)"));
	}

	[Fact]
	public void QuitAsksTheExitServiceAndOnlySuccessQuits()
	{
		Send("MainMenu", "QuitBtnClick");
		// With the exit panel hidden, Quit makes the one-argument exit call.
		Assert.Equal(1, Printed("activity.exitGame(0)"));
		Obj("ExitPanel").SetActive(true);
		// With the exit panel shown, neither Quit nor Escape makes another exit call or answers
		// yes; NoExit then hides the panel.
		Send("MainMenu", "QuitBtnClick");
		Engine.Pressed.Add("Escape");
		Engine.Frame();
		Assert.Equal(1, Printed("activity.exitGame(0)"));
		Assert.Equal(0, Printed("CallBack_YesExit"));
		Send("MainMenu", "NoExit");
		Assert.False(Active("ExitPanel"));

		Engine.Pressed.Add("Escape");
		Engine.Frame();
		// Escape with the panel hidden makes the exit call that names MainMenu and
		// CallBack_YesExit for the answer.
		Assert.Equal(1, Printed("activity.exitGame(MainMenu, CallBack_YesExit, 0)"));
		// Only a success answer quits, and it also resets ShowLevels to 0; cancel leaves the game
		// running.
		Send("MainMenu", "CallBack_YesExit", "cancel");
		Assert.False(Engine.QuitRequested);
		PlayerPrefs.SetInt("ShowLevels", 1);
		Send("MainMenu", "CallBack_YesExit", "success");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowLevels"));
	}

	[Fact]
	public void RewardedVideoGrantsOnlyOnSuccess()
	{
		Send("MainMenu", "showVideoAdWithCins");
		Assert.Equal(1, Printed("activity.showVideoADS(MainMenu, CallBack_showVideoAdWithCins, 2)"));
		// A failed video grants nothing; success grants 100 score, one grenade and one health
		// packet.
		Send("MainMenu", "CallBack_showVideoAdWithCins", "failed");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
		Send("MainMenu", "CallBack_showVideoAdWithCins", "success");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGernades"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalHealthPackets"));
	}

	[Fact]
	public void MusicSoundAndQualityFollowTheSettings()
	{
		AudioSource music = Get<AudioSource>("BGMusic");
		AudioSource click = Get<AudioSource>("Settings");
		SettingController settings = Get<SettingController>("Settings");
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("menu music", music.playing.name);
		// With both prefs at 0 the music loops and the button click sounds.
		settings.PlayOnButtonPress();
		Assert.True(click.isPlaying);

		click.Stop();
		// A value of 1 turns sound and music off: after one frame the click is silent, the music
		// stops and the listener volume is 0.
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		Engine.Frame();
		settings.PlayOnButtonPress();
		Assert.False(click.isPlaying);
		Assert.False(music.isPlaying);
		Assert.Equal(0f, AudioListener.volume);

		PlayerPrefs.SetInt("Quality", 2);
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		Engine.Frame(2);
		// The quality pref is applied when the menu scene loads again.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void DifficultyAndGameModeAreSaved()
	{
		// Both components sit on DifficultyPanel; Team saves GameMode 1, Alone saves 0.
		Get<DifficuiltyController>("DifficultyPanel").GameDifficulty(2);
		Get<GameModeCotroller>("DifficultyPanel").TeamGameMode();
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Get<GameModeCotroller>("DifficultyPanel").AloneGameMode();
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsAndGoesOnToTheWeapons()
	{
		Send("MainMenu", "PlayButtonClick");
		// Opening levels on a fresh start sets HardLevelUnlock to 1, and only level 1 is playable,
		// with Lock2 shown.
		Assert.Equal(1, PlayerPrefs.GetInt("HardLevelUnlock"));
		Assert.True(Get<UnityEngine.UI.Button>("Level1").interactable);
		Assert.False(Get<UnityEngine.UI.Button>("Level2").interactable);
		Assert.True(Active("Lock2"));
		// At difficulty 1 with MediamLevelUnlock 3, one frame later levels up to 3 open and 4
		// stays locked, so the buttons follow the chosen difficulty's unlock count.
		PlayerPrefs.SetInt("Difficulty", 1);
		PlayerPrefs.SetInt("MediamLevelUnlock", 3);
		Engine.Frame();
		Assert.True(Get<UnityEngine.UI.Button>("Level3").interactable);
		Assert.False(Active("Lock3"));
		Assert.False(Get<UnityEngine.UI.Button>("Level4").interactable);

		Send("LevelPanel", "LevelIndex", 5);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelNumber"));
		// Choosing level 5 stores it and unlocks weapon 4, one below the level, then shows the
		// weapon panel with two ad calls.
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_4"));
		Assert.True(Active("WeaponPanel"));
		Assert.Equal(1, Printed("activity.showADS(2)"));
		Assert.Equal(1, Printed("MyAdManager show ADMOB"));

		// Shown again because Send requires an active target after the level choice.
		Obj("LevelPanel").SetActive(true);
		Send("LevelPanel", "BackButton");
		Assert.True(Active("DifficultyPanel"));
		Assert.False(Active("LevelPanel"));
	}

	[Fact]
	public void WeaponStoreSellsAndEquips()
	{
		Send("MainMenu", "PlayButtonClick");
		Send("LevelPanel", "LevelIndex", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_0"));
		// Weapon 0 is owned from the start and shows Selected; weapon 1 costs 500 and shows its
		// buy button and lock.
		Assert.Equal("Selected", Text("WeaponPrice"));
		Send("WeaponPanel", "NextWeaponBtnClick");
		Assert.Equal("500", Text("WeaponPrice"));
		Assert.True(Active("BuyButton") && Active("Locked1"));
		Send("WeaponPanel", "NextWeaponBtnClick");
		Assert.True(Active("Locked2") && !Active("Locked1"));
		Send("WeaponPanel", "PreviousWeaponBtnClick");

		Send("WeaponPanel", "PurchaseBtnClick");
		// With too few coins, purchase only shows the not-enough-coins panel.
		Assert.True(Active("NotEnoughCoinsPanel"));
		StoreController.Instance.totalScore = 600;
		Send("WeaponPanel", "PurchaseBtnClick");
		// 600 coins less the price of 500 leaves 100, and the weapon becomes owned and equippable.
		Assert.Equal(100, StoreController.Instance.totalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_1"));
		Assert.True(Active("EquipButton"));

		Send("WeaponPanel", "EquipButtonClick");
		// Equip saves index 1, shows the loading panel and hides the weapon panel.
		Assert.Equal(1, PlayerPrefs.GetInt("SlectedWeaponIndex"));
		Assert.True(Active("LoadingPanel"));
		Assert.False(Active("WeaponPanel"));
	}

	[Fact]
	public void CoinBalanceFollowsTheStore()
	{
		StoreController.Instance.PurchasCoins(250);
		Engine.Frame();
		// The coin text takes a frame to show the new balance.
		Assert.Equal("250", Text("Coins"));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		loadNextScene loader = Get<loadNextScene>("SceneLoader");
		Send("SceneLoader", "ShowDailyRewardPanel");
		Assert.True(Active("DailyRewardPanel"));
		Send("SceneLoader", "PlayBtnClick");
		// Play loads the corridors scene at once; Back takes a frame to return to the menu.
		Assert.Equal("corridors", Engine.SceneName);
		loader.BackBtnClick();
		Engine.Frame();
		Assert.Equal("menu", Engine.SceneName);
	}

	[Fact]
	public void LoadingBarFollowsProgressAndFillsAtNinetyPercent()
	{
		Obj("LoadingPanel").SetActive(true);
		UnityEngine.UI.Image bar = Get<UnityEngine.UI.Image>("LoadingBar");
		float[] fills = new float[4];
		for (int i = 0; i < 4; i++)
		{
			Engine.Frame();
			fills[i] = bar.fillAmount;
		}
		// One frame per step: the bar shows 0, 0.3 and 0.6, then jumps to full rather than 0.9,
		// and the corridors scene has loaded.
		Assert.Equal(new[] { 0f, 0.3f, 0.6f, 1f }, fills);
		Assert.Equal("corridors", Engine.SceneName);
	}

	[Fact]
	public void CrossPromotionCyclesAndDownloads()
	{
		UnityEngine.UI.Image ad = Get<UnityEngine.UI.Image>("GameAds");
		Engine.Frame(150);
		// The second ad shows after 150 frames and the first again after 300 more.
		Assert.Equal("game ad 2", ad.sprite.name);
		Engine.Frame(300);
		Assert.Equal("game ad 1", ad.sprite.name);
		// Download opens the link of the ad shown; offline it shows the no-network panel.
		Send("GameAds", "DownloadBtnClick");
		Assert.Equal(1, Printed("OpenURL https://example.com/game-1"));
		Engine.Reachability = NetworkReachability.NotReachable;
		Send("GameAds", "DownloadBtnClick");
		Assert.True(Active("NoNetworkPanel"));
	}

	[Fact]
	public void AdTestButtonsShowTheirSequencesAndTheBanner()
	{
		Adtesting buttons = Get<Adtesting>("Adtesting");
		buttons.showAdmobInit();
		// The first admob-init press shows nothing; the next press and three unity-init presses
		// print six show lines in the asserted order.
		Assert.Equal(0, Printed("MyAdManager show"));
		buttons.showAdmobInit();
		for (int i = 0; i < 3; i++) buttons.showunityInit();
		Assert.Equal(new[] { "ADMOB", "EMPTY", "ADMOB", "ADMOB", "EMPTY", "ADMOB" }, Engine.Printed.Where(l => l.StartsWith("MyAdManager show ")).Select(l => l.Substring(17)));
		buttons.showchartboostInit();
		buttons.showunityReward();
		buttons.showchartboostreward();
		// The three remaining buttons bring the count from 6 to 12, six lines more.
		Assert.Equal(12, Printed("MyAdManager show"));
		MyAdManager.Instance.ShowBanner();
		Assert.Equal(1, Printed("BannerView banner-unit LoadAd"));
	}

	[Fact]
	public void AdMobRequestsCarryConsentAndRetryFailures()
	{
		PlayerPrefs.SetInt("AdmobGdpr", 1);
		AdMob admob = new AdMob();
		admob.RequestBanner("b", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		admob.RequestInterstitial("i");
		// Consent value 1 adds npa=1 to both requests, and closing the interstitial loads it
		// again.
		Assert.Equal(1, Printed("BannerView b LoadAd npa=1"));
		Assert.Equal(1, Printed("InterstitialAd i LoadAd npa=1"));
		admob.HandleInterstitialClosed(null, System.EventArgs.Empty);
		Assert.Equal(2, Printed("InterstitialAd i LoadAd npa=1"));

		Engine.Reachability = NetworkReachability.NotReachable;
		new AdMob().RequestInterstitial("offline");
		// One request while unreachable is expected to print 21 load lines for offline.
		Assert.Equal(21, Printed("InterstitialAd offline LoadAd"));
	}

	[Fact]
	public void AdsCallsReachTheActivityAndPayStaysUnpaid()
	{
		ADS.Instance.pay("game", "CallBack_pay", "1");
		ADS.Instance.showVideoADS("game", "CallBack_video", "2");
		ADS.Instance.showADS("3");
		ADS.Instance.showBannerADS("4");
		ADS.Instance.closeBannerADS("5");
		ADS.Instance.showToastU("6");
		ADS.Instance.exitGame("7");
		ADS.Instance.exitGame("game", "CallBack_exit", "8");
		// Each ADS call is printed as activity. followed by its name and arguments.
		foreach (string call in new[] { "pay(game, CallBack_pay, 1)", "showVideoADS(game, CallBack_video, 2)", "showADS(3)", "showBannerADS(4)", "closeBannerADS(5)", "showToastU(6)", "exitGame(7)", "exitGame(game, CallBack_exit, 8)" })
			Assert.Equal(1, Printed("activity." + call));
		// getType gives 0 by default, the answer when it is a number, and 1 when it is not.
		Assert.Equal(0, ADS.Instance.getType());
		Engine.Answers["getType"] = 2;
		Assert.Equal(2, ADS.Instance.getType());
		Engine.Answers["getType"] = "not a number";
		Assert.Equal(1, ADS.Instance.getType());
		Engine.Frame(30);
		// Thirty frames after pay, no coins have been granted.
		Assert.Equal(0, StoreController.Instance.totalScore);
	}

	[Fact]
	public void HsvColorNormalizesAndHsvEventPassesItsValues()
	{
		UnityEngine.UI.Extensions.ColorPicker.HsvColor color = new UnityEngine.UI.Extensions.ColorPicker.HsvColor(180, 0.5, 1);
		// H 180 normalizes to 180 / 360 = 0.5; setting 0.25 gives H 90, printed to two decimals.
		Assert.Equal(0.5f, color.NormalizedH);
		color.NormalizedH = 0.25f;
		Assert.Equal("{90.00,0.50,1.00}", color.ToString());
		float[] got = null;
		HSVChangedEvent changed = new HSVChangedEvent();
		changed.AddListener((h, s, v) => got = new[] { h, s, v });
		changed.Invoke(0.1f, 0.2f, 0.3f);
		Assert.Equal(new[] { 0.1f, 0.2f, 0.3f }, got);
	}
}
