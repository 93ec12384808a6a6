/*
 * Pins down edge rules of level progress, task completion, the weapon store, fail texts, ad
 * consent and healing, mostly by calling controllers directly rather than pressing through the UI.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// Writes difficulty, its unlock count and the current level to PlayerPrefs and the controller,
	/// then runs the unlock step; keys is indexed by difficulty, so only 0 to 2 work.
	/// </summary>
	static void Unlock(GamePlayUIController ui, int difficulty, int unlocked, int level)
	{
		string[] keys = { "EasyLevelUnlock", "MediamLevelUnlock", "HardLevelUnlock" };
		PlayerPrefs.SetInt("Difficulty", difficulty);
		PlayerPrefs.SetInt(keys[difficulty], unlocked);
		PlayerPrefs.SetInt("LevelNumber", level);
		ui.LevelNumber = level;
		ui.UnlockNextLevelMethod();
	}

	[Fact]
	public void LevelUnlockingAdvancesOnlyFromTheFrontierAndMovesOnAtTen()
	{
		Play(1, false);
		GamePlayUIController ui = Get<GamePlayUIController>("UIController");
		// Finishing level 2 below the frontier 3 leaves the unlock at 3 but moves LevelNumber to
		// 3.
		Unlock(ui, 0, 3, 2);
		Assert.Equal(3, PlayerPrefs.GetInt("EasyLevelUnlock"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
		// Finishing level 9 at the frontier raises easy to 10 and moves on to difficulty 1, level
		// 1; the same at difficulty 1 moves to 2.
		Unlock(ui, 0, 9, 9);
		Assert.Equal(10, PlayerPrefs.GetInt("EasyLevelUnlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
		Unlock(ui, 1, 9, 9);
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		// Hard has no next difficulty, so level 12 raises its unlock to 13 and stays at difficulty
		// 2.
		Unlock(ui, 2, 12, 12);
		Assert.Equal(13, PlayerPrefs.GetInt("HardLevelUnlock"));
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(13, PlayerPrefs.GetInt("LevelNumber"));
	}

	[Fact]
	public void TwoTasksNotifyThenRevealThenComplete()
	{
		Play(4);
		EnemyCounter counter = Get<EnemyCounter>("EnemyCounter");
		Kill(1, 4);
		// Level 4 has two tasks: killing all enemies only notifies, and the weapon pickup then
		// reveals the bomb task and the timer.
		Assert.True(Active("NotificationPanel"));
		Assert.False(Active("BombTask4") || Active("TimerPanel"));
		Touch("WeaponPickup4");
		Assert.Equal(1, counter.TaskLeft);
		Assert.True(Active("BombTask4") && Active("TimerPanel"));
		Touch("BombTask4");
		Engine.Frame(80);
		Assert.True(Active("LevelUpPanel"));
	}

	[Fact]
	public void NoTaskCompletesOnTheLastKill()
	{
		Play(1);
		// With no task, the last kill alone completes the level.
		Get<EnemyCounter>("EnemyCounter").TaskTotal = 0;
		Kill(1, 3);
		Engine.Frame(80);
		Assert.True(Active("LevelUpPanel"));
	}

	[Fact]
	public void WeaponStoreBuysAtExactBalanceStaysInItsListAndEquipsOnlyUnlocked()
	{
		Send("MainMenu", "PlayButtonClick");
		Send("LevelPanel", "LevelIndex", 2);
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon_1"));
		WeaponStore store = Get<WeaponStore>("WeaponPanel");
		Send("WeaponPanel", "PreviousWeaponBtnClick");
		// Previous stops at index 0, and twelve Next presses stop at the last weapon.
		Assert.Equal(0, store.currentWeaponindex);
		for (int i = 0; i < 12; i++) store.NextWeaponBtnClick();
		Assert.Equal(Scenes.WeaponCount - 1, store.currentWeaponindex);
		store.currentWeaponindex = 2;
		// Weapon 2 is not owned, so Equip keeps the weapon panel open.
		Send("WeaponPanel", "EquipButtonClick");
		Assert.True(Active("WeaponPanel"));
		StoreController.Instance.totalScore = 1000;
		Send("WeaponPanel", "PurchaseBtnClick");
		// Weapon 2 costs exactly 1000, so buying at that balance leaves 0.
		Assert.Equal(0, StoreController.Instance.totalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_2"));
		Send("WeaponPanel", "BackBtnClick");
		Assert.True(Active("LevelPanel"));
	}

	[Fact]
	public void LevelChoiceUnlocksWeaponsOnlyFromThreeToNine()
	{
		Send("MainMenu", "PlayButtonClick");
		LevelController levels = Get<LevelController>("LevelPanel");
		// Only levels 3 to 9 unlock a weapon, one below the level: 9 unlocks weapon 8, while 2 and
		// 10 unlock none.
		levels.LevelIndex(2);
		levels.LevelIndex(9);
		levels.LevelIndex(10);
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_8"));
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon_9"));
	}

	[Theory]
	[InlineData(false, true, true, "A grenade got you")]
	[InlineData(false, false, true, "Time is up")]
	public void FailTextFollowsItsCause(bool mines, bool grenade, bool time, string text)
	{
		Play(1);
		GamePlayUIController ui = Get<GamePlayUIController>("UIController");
		ui.MineExploded = mines;
		ui.gernadeKill = grenade;
		ui.TimeOut = time;
		ui.LevelFailMethod();
		Engine.Frame(70);
		Assert.Equal(text, Text("LevelFailText"));
	}

	[Fact]
	public void OtherFailsGetAGeneralTextAndTheFirstEndingWins()
	{
		Play(1);
		GamePlayUIController ui = Get<GamePlayUIController>("UIController");
		ui.LevelFailMethod();
		// Level-up called after a fail is ignored: after 120 frames the fail text is one of
		// LevelFailTexts and no level-up panel shows.
		ui.LevelUpMethod();
		Engine.Frame(120);
		Assert.Contains(Text("LevelFailText"), ui.LevelFailTexts);
		Assert.False(Active("LevelUpPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowLevels"));
	}

	[Fact]
	public void AdMobSendsNpaZeroWithoutConsent()
	{
		// Consent value 2 sends npa=0.
		PlayerPrefs.SetInt("AdmobGdpr", 2);
		new AdMob().RequestInterstitial("i");
		Assert.Equal(1, Printed("InterstitialAd i LoadAd npa=0"));
	}

	[Fact]
	public void DeadPlayerIsNotHealedAndKeepsTheKit()
	{
		Play(1);
		Get<playercontroller>("Player").hitpoints = 0;
		// At 0 hitpoints the heal does nothing and the single health packet is kept.
		Send("HealthManager", "HealPlayerBtclick");
		Assert.Equal(0f, Get<playercontroller>("Player").hitpoints);
		Assert.Equal(1, StoreController.Instance.TotalHealthPackets);
	}
}
