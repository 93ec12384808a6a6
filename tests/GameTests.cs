/*
 * Drives whole levels through the GameTest helpers: each test enters a level from the menu with
 * Play, then sends button presses, damage and trigger touches to named objects and steps frames,
 * checking UI text, active panels, PlayerPrefs and the engine's printed log. Send asserts its
 * target is active, so a panel or object must be shown before it can be pressed or touched. Timed
 * effects are pinned by stepping an exact number of frames just before and just after the expected
 * moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>
	/// Looked up on every read, so after a scene reload it finds the EnemyCounter of the new scene,
	/// preferring an active one.
	/// </summary>
	static EnemyCounter Counter { get { return Get<EnemyCounter>("EnemyCounter"); } }

	[Fact]
	public void LevelSetupPlacesThePlayerAndGrantsLevelOneOnce()
	{
		// With start false, Play stops on the objective panel, so these checks see the level as
		// set up before its start button.
		Play(3, false);
		Assert.Equal(-3f, Obj("Player").transform.position.z);
		Assert.True(Obj("Level3Content").activeSelf);
		Assert.False(Obj("Level2Content").activeSelf);
		// Level 3 is expected to begin with five enemies and one task.
		Assert.Equal(5, Counter.EnemiesLeft);
		Assert.Equal(1, Counter.TaskLeft);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGernades"));
		for (int i = 0; i < 2; i++)
		{
			// LevelNumber is written before each load so scene 2 starts at level 1; two frames run
			// after each load so its start-up finishes before the next load or the asserts.
			PlayerPrefs.SetInt("LevelNumber", 1);
			UnityEngine.SceneManagement.SceneManager.LoadScene(2);
			Engine.Frame(2);
		}
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGernades"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalHealthPackets"));
	}

	[Fact]
	public void ObjectiveIsTypedAndItsStartButtonBeginsTheLevel()
	{
		Play(2, false);
		Assert.Equal("Level 2 objective", Text("ObjectiveText"));
		Assert.False(Active("Aim") || Active("LevelContainer"));
		// Volume and time scale are zeroed first, so the later checks show the start button sets
		// both back to one.
		AudioListener.volume = 0;
		Time.timeScale = 0;
		Send("UIController", "ObjectstartBtnClikck");
		Assert.False(Active("ObjectivePanel"));
		Assert.True(Active("Aim") && Active("LevelContainer"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void KillsCountDownPayAndRevealTheTask()
	{
		Play(1);
		int score = StoreController.Instance.score;
		// Twenty flame hits are expected to be enough to kill Enemy1: the count drops from 3 to 2
		// and 100 points go to the total and to the shown score, which must read exactly score +
		// 100.
		for (int i = 0; i < 20; i++) Send("Flames", "OnParticleCollision", Obj("Enemy1"));
		Assert.False(Active("Enemy1"));
		Assert.Equal("2 / 3", Text("EnemiesText"));
		Assert.Equal(100, StoreController.Instance.totalScore);
		Assert.Equal((score + 100).ToString(), Text("Score"));
		Assert.False(Active("BombTask1"));
		// BombTask1 stays hidden until the last of the three enemies dies.
		Kill(2, 3);
		Assert.True(Active("BombTask1") && Active("NotificationPanel"));
		Assert.Empty(Get<NPCRegistry>("NPCRegistry").Npcs);
	}

	[Fact]
	public void HostAtNamePassesTheActiveObjectOfThatName()
	{
		Play(4);
		// Program.Run takes target, method and argument like Send; an argument starting with @ is
		// expected to become the active object of the name after it, here Enemy4. Level 4 has four
		// enemies, so one kill leaves 3 / 4.
		for (int i = 0; i < 20; i++) Program.Run(new[] { "Flames", "OnParticleCollision", "@Enemy4" });
		Assert.False(Active("Enemy4"));
		Assert.Equal("3 / 4", Text("EnemiesText"));
	}

	[Fact]
	public void BombPickupAddsGrenadesSwitchesWeaponAndEndsTheTask()
	{
		Play(1);
		// The bomb task only appears once enemies 1 to 3 are dead, so Kill must come before Touch.
		Kill(1, 3);
		Touch("BombTask1");
		Assert.Equal(0, Counter.TaskLeft);
		// Weapon 8 is unlocked at once, but the switch from Weapon0 to Weapon8 is only complete
		// after twenty frames.
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_8"));
		Assert.False(Active("Weapon0"));
		Engine.Frame(20);
		Assert.True(Active("Weapon8"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGernades"));
		// The task's minimap icon and pointing arrow are named after it and hide once it is done.
		Assert.False(Active("BombTask1 icon") || Active("BombTask1 PointingArrow"));
	}

	[Fact]
	public void SecretBookIsTakenAndGone()
	{
		Play(4);
		Kill(1, 4);
		Touch("SecretBook4");
		// A second touch takes nothing more: one of level 4's two tasks is still left, and 31
		// frames later the book object is destroyed, not just hidden.
		Touch("SecretBook4");
		Assert.Equal(1, Counter.TaskLeft);
		Engine.Frame(31);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "SecretBook4");
	}

	[Fact]
	public void HostageFollowsThePlayerAndStopsWithinItsDistance()
	{
		Play(3);
		// This first touch comes while enemies live and does not count; only the second, after all
		// five die and the player is moved to z -140, completes the task.
		Touch("Hostage3");
		Kill(1, 5);
		Obj("Player").transform.position = new Vector3(0, 0, -140);
		Touch("Hostage3");
		Assert.Equal(0, Counter.TaskLeft);
		Engine.Frame(150);
		float distance = Vector3.Distance(Obj("Hostage3").transform.position, Obj("Player").transform.position);
		// After 150 frames of following, the hostage is expected to have stopped about two units
		// from the player, between 1.9 and 2.01, with its sound stopped.
		Assert.InRange(distance, 1.9f, 2.01f);
		Assert.False(Get<AudioSource>("Hostage3").isPlaying);
	}

	[Fact]
	public void TouchingATaskWhileEnemiesRemainWarns()
	{
		Play(1);
		// Touching a task with enemies left sets every NPC to hunt the player, plays the buzzer
		// clip on the task and shows the notification, without counting the task.
		Touch("SecretBook1");
		Assert.All(Get<NPCRegistry>("NPCRegistry").Npcs, ai => Assert.True(ai.huntPlayer));
		AudioSource buzzer = Get<AudioSource>("SecretBook1");
		Assert.True(buzzer.isPlaying);
		Assert.Equal("buzzerClip", buzzer.playing.name);
		Assert.True(Active("NotificationPanel"));
		Assert.Equal(1, Counter.TaskLeft);
		float z = Obj("Enemy1").transform.position.z;
		Engine.Frame(150);
		Assert.False(Active("NotificationPanel"));
		// While hunting, Enemy1 is expected to reach z 1, checked to two decimals.
		Assert.Equal(1f, Obj("Enemy1").transform.position.z, 2);
		// One fire press then 60 frames is expected to leave no enemies in the count.
		Send("Controls", "FirePressed");
		Engine.Frame(60);
		Assert.Equal("0 / 3", Text("EnemiesText"));
	}

	[Fact]
	public void CountdownFailsTheLevelWithATimeOut()
	{
		Play(1);
		Kill(1, 3);
		Assert.True(Active("TimerPanel"));
		Assert.Equal("60", Text("TimerText"));
		// 60 * 30 + 90 = 1890 frames: thirty frames per timer step for 60 steps, plus 90 spare for
		// the failed panel to appear.
		Engine.Frame(60 * 30 + 90);
		Assert.Equal("0", Text("TimerText"));
		Assert.True(Active("LevelFailedPanel"));
		Assert.Equal("Time is up", Text("LevelFailText"));
	}

	[Fact]
	public void RuntimeNotificationShowsForFiveSeconds()
	{
		Play(1);
		Send("RuntimeNotification", "ShowRunTimeNotification", "Ammo low");
		Assert.Equal("Ammo low", Text("NotificationText"));
		// Still shown at 140 frames and gone by 150, which brackets five seconds at thirty frames
		// each.
		Engine.Frame(140);
		Assert.True(Active("NotificationPanel"));
		Engine.Frame(10);
		Assert.False(Active("NotificationPanel"));
	}

	[Fact]
	public void PauseResumeReplayAndHome()
	{
		Play(1);
		Send("UIController", "PauseBtnClick");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PausePanel"));
		Assert.False(Active("GamePlayPanel"));
		// Pausing makes exactly one ad call, with argument 6.
		Assert.Equal(1, Printed("activity.showADS(6)"));
		Send("UIController", "ResumeBtnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Active("GamePlayPanel") && Active("Aim"));
		Assert.False(Active("PausePanel"));

		Send("UIController", "ReplayBtnClick");
		Engine.Frame(4);
		// The gamename:UIController line, printed once when the level began, appears a second time
		// after the replay reload.
		Assert.Equal(2, Printed("gamename:UIController"));
		Send("UIController", "PauseBtnClick");
		// Home is pressed from the paused state; four frames later the menu scene is loaded and
		// its music plays.
		Send("UIController", "HomeBtClick");
		Engine.Frame(4);
		Assert.Equal("menu", Engine.SceneName);
		Assert.True(Get<AudioSource>("BGMusic").isPlaying);
	}

	[Fact]
	public void LevelCompleteTypesUnlocksAndGoesBackToTheLevels()
	{
		Play(1);
		Kill(1, 3);
		Touch("WeaponPickup1");
		Engine.Frame(70);
		// The level-up panel is still hidden 70 frames after the last task and shown by 114.
		Assert.False(Active("LevelUpPanel"));
		Engine.Frame(44);
		Assert.True(Active("LevelUpPanel") && Active("NextButton"));
		Assert.Equal("Level 1 complete", Text("LevelUpText"));
		Assert.Equal(0f, Time.timeScale);
		// Finishing easy level 1 raises both the easy unlock and LevelNumber to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("EasyLevelUnlock"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.True(Active("Weapon1"));

		// Next returns to the menu's level panel, not straight into level 2; the Level2 button
		// there is now enabled.
		Send("UIController", "NextLevelButton");
		Engine.Frame(4);
		Assert.True(Active("LevelPanel"));
		Assert.True(Get<UnityEngine.UI.Button>("Level2").interactable);
		Assert.True(Get<AudioSource>("BGMusic").isPlaying);
		Engine.Frame(150);
		// After 150 menu frames the cross-promotion image has moved on to its second ad.
		Assert.Equal("game ad 2", Get<UnityEngine.UI.Image>("GameAds").sprite.name);
	}

	[Fact]
	public void LevelFailedShowsTheCauseStopsTimeAndOffersKits()
	{
		Play(1);
		GamePlayUIController ui = Get<GamePlayUIController>("UIController");
		ui.MineExploded = true;
		// Called directly with MineExploded set, so the mine text is chosen; the failed panel
		// appears between 29 and 69 frames later, together with the health offer.
		ui.LevelFailMethod();
		Engine.Frame(29);
		Assert.False(Active("LevelFailedPanel"));
		Engine.Frame(40);
		Assert.True(Active("LevelFailedPanel") && Active("HealthOfferPanel"));
		Assert.Equal("A mine went off", Text("LevelFailText"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void HealthKitHealsOnceThenToastsOrOffers()
	{
		Play(1);
		playercontroller player = Get<playercontroller>("Player");
		Send("Flames", "OnParticleCollision", Obj("Player"));
		// One flame hit then a heal: hitpoints return to 100 and the bar to full, spending the
		// only kit.
		Send("HealthManager", "HealPlayerBtclick");
		Assert.Equal(100f, player.hitpoints);
		Assert.Equal(1f, player.HealthBar.fillAmount);
		Assert.Equal("0", Text("HealthKitsText"));
		Send("HealthManager", "HealPlayerBtclick");
		// With no kit left and full health, the heal press only shows a toast.
		Assert.Equal(1, Printed("activity.showToastU("));
		Send("Flames", "OnParticleCollision", Obj("Player"));
		Send("HealthManager", "HealPlayerBtclick");
		// Hit again with no kits: hitpoints stay at 95, so one flame hit costs 5, and the offer
		// panel opens while Aim hides.
		Assert.Equal(95f, player.hitpoints);
		Assert.True(Active("HealthOfferPanel"));
		Assert.False(Active("Aim"));
	}

	[Fact]
	public void TouchControlsFireZoomCrouchAndBuy()
	{
		Play(1);
		weaponselector weapons = Get<weaponselector>("Player");
		FPSWeaponInputController controls = Get<FPSWeaponInputController>("Controls");
		Send("Controls", "FirePressed");
		Engine.Frame(11);
		Send("Controls", "FirePUnressed");
		Assert.False(Active("Enemy1"));
		// Holding fire for eleven frames kills Enemy1 and leaves 26 rounds; ten frames after
		// release the count is unchanged, so firing stops with the release.
		Assert.Equal(26, weapons.ammo[0]);
		Engine.Frame(10);
		Assert.Equal(26, weapons.ammo[0]);

		bool zoomSeen = false;
		// The listener reads isZoomPressed while the event runs, showing the flag is set before
		// the event fires.
		controls.m_MyEvent.AddListener(() => zoomSeen = controls.isZoomPressed);
		Send("Controls", "ZoomPressed");
		Assert.True(zoomSeen);
		// Each crouch press toggles which of the stand and sit buttons is shown.
		Send("Controls", "Crouched");
		Assert.True(Active("StandButton") && !Active("SitButton"));
		Send("Controls", "Crouched");
		Assert.True(Active("SitButton") && !Active("StandButton"));
		Send("Controls", "FirePressed");
		Send("Controls", "ResetInput");
		Assert.False(controls.isFirePressed || controls.isZoomPressed);

		int rounds = weapons.ammo[0];
		Send("Controls", "PurchaseBullet");
		Send("Controls", "PurchaseGernades");
		// Buying bullets adds exactly ten rounds; the grenade text needs one more frame before it
		// shows 12.
		Assert.Equal(rounds + 10, weapons.ammo[0]);
		Engine.Frame();
		Assert.Equal("12", Text("GrenadesText"));
	}

	[Fact]
	public void PlayerDamageLowersHealthAndFailsAtZero()
	{
		Play(1);
		for (int i = 0; i < 10; i++) Send("Flames", "OnParticleCollision", Obj("Player"));
		// Ten hits of 5 take 50 of 100 hitpoints, so the bar is half full; ten more reach 0, and
		// the failed panel shows within 30 frames.
		Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount, 3);
		for (int i = 0; i < 10; i++) Send("Flames", "OnParticleCollision", Obj("Player"));
		Assert.Equal(0f, Get<playercontroller>("Player").hitpoints);
		Engine.Frame(30);
		Assert.True(Active("LevelFailedPanel"));
	}

	[Fact]
	public void BarrelBlowsUpPushesTheCrateAndIsGone()
	{
		Play(1);
		// Twenty hits destroy the barrel, spawn debris and a blast, and push the crate along
		// positive x.
		for (int i = 0; i < 20; i++) Send("Flames", "OnParticleCollision", Obj("Barrel"));
		Assert.DoesNotContain(Engine.Objects, g => g.name == "Barrel");
		Assert.Contains(Engine.Objects, g => g.name == "Debris(Clone)");
		Assert.Contains(Engine.Objects, g => g.name == "Blast(Clone)");
		Assert.True(Get<Rigidbody>("Crate").velocity.x > 0);
	}

	[Fact]
	public void SoundsNeverRepeatAClipAndVaryPitch()
	{
		Play(1);
		Assert.True(Get<AudioSource>("Ambience").isPlaying);
		AudioSource steps = Get<AudioSource>("Footsteps");
		AudioClip last = null;
		for (int i = 0; i < 6; i++)
		{
			// Six steps sixteen frames apart must never repeat the previous clip and keep pitch
			// between 0.9 and 1.
			Send("Footsteps", "OnCollisionEnter");
			Assert.NotSame(last, steps.playing);
			Assert.InRange(steps.pitch, 0.9f, 1f);
			last = steps.playing;
			Engine.Frame(16);
		}
		AudioSource crate = Get<AudioSource>("Crate");
		// An upward impact speed of 1 stays silent while 3 plays, so the impact sound has a
		// threshold between them.
		Send("Crate", "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 1, 0) });
		Assert.False(crate.isPlaying);
		Send("Crate", "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 3, 0) });
		Assert.True(crate.isPlaying);
	}

	[Fact]
	public void LightFlickersWithinItsRangeAndKunaiSpins()
	{
		Play(1);
		Light lamp = Get<Light>("Lamp");
		float y = Obj("Kunai").transform.eulerAngles.y;
		float[] seen = Enumerable.Range(0, 30).Select(i => { Engine.Frame(); return lamp.intensity; }).ToArray();
		// Over thirty frames the light stays within 0.5 to 2.5 and takes more than ten distinct
		// values, while the kunai turns 180 degrees about y, compared modulo 360 to one decimal.
		Assert.All(seen, v => Assert.InRange(v, 0.5f, 2.5f));
		Assert.True(seen.Distinct().Count() > 10);
		Assert.Equal((y + 180) % 360, Obj("Kunai").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void MinimapShowsNearMarkersAndPointsAtFarOnes()
	{
		Play(1, false);
		Send("UIController", "PauseBtnClick");
		Send("UIController", "ObjectstartBtnClikck");
		Send("UIController", "ResumeBtnClick");
		// Pause, start and resume are pressed in that order from the objective panel; no printed
		// line may contain Exception.
		Assert.Equal(0, Printed("Exception"));
		Assert.True(Active("WeaponPickup1 icon"));
		// The pickup is near, so its icon shows at local (20, 6, 0).
		Assert.Equal(new Vector3(20, 6, 0), Obj("WeaponPickup1 icon").transform.localPosition);
		Assert.False(Active("Hostage1 icon"));
		Transform arrow = Obj("Hostage1 arrow").transform;
		Assert.True(Active("Hostage1 arrow"));
		// The hostage is far, so its icon hides and its arrow sits at local y -100 turned 180
		// degrees.
		Assert.Equal(-100f, arrow.localPosition.y, 3);
		Assert.Equal(180f, arrow.eulerAngles.z, 3);
		// Clearing isActive hides both the hostage's arrow and icon after one frame.
		Get<MapMarker>("Hostage1").isActive = false;
		Engine.Frame();
		Assert.False(Active("Hostage1 arrow") || Active("Hostage1 icon"));
	}

	[Fact]
	public void GameControlQuitsRestartsAndExitLogs()
	{
		Play(1);
		Touch("Exit");
		Assert.Equal(1, Printed("CollidedPlayer"));
		Send("GameControl", "restart");
		Engine.Frame();
		Assert.Equal(2, Printed("gamename:UIController"));
		// Adding Quit to Engine.Pressed is read on the next frame and sets QuitRequested.
		Engine.Pressed.Add("Quit");
		Engine.Frame();
		Assert.True(Engine.QuitRequested);
	}
}
