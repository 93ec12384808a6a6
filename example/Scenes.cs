// The host's part of the game: the three scenes that Unity would load, built in code. Each build makes
// the objects and wires the fields that the scripts read, as the scene would; the data are placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Levels sizes every per-level array built below (buttons, locks, positions, contents, tasks
	/// and texts); WeaponCount sizes the weapon objects, the ammo and the store entries.
	/// </summary>
	public const int Levels = 10, WeaponCount = 9;
	/// <summary>Each level's enemies, as many as playerPositionHoldar counts for it.</summary>
	static readonly int[] EnemiesPerLevel = { 3, 4, 5, 4, 5, 7, 7, 8, 8, 10 };

	/// <summary>
	/// These are the indices the loading panels pass: 1 for the menu and 2 for the corridors.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, "splash", Splash);
		Engine.RegisterScene(1, "menu", Menu);
		Engine.RegisterScene(2, "corridors", Corridors);
	}

	/// <summary>
	/// A null parent makes a root object. The active flag is this object's own, so a child left
	/// active under an inactive parent stays inactive in the hierarchy until the parent is shown.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The sprite takes the object's name, so Show prints it as "sprite Name".
	/// </summary>
	static Image Picture(string name, GameObject parent, bool active = true)
	{
		Image image = Obj(name, parent, active).AddComponent<Image>();
		image.sprite = new Sprite { name = name };
		return image;
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>
	/// Clips("step", 3) gives "step 1" to "step 3", each of length 0.5.
	/// </summary>
	static AudioClip[] Clips(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => Clip(name + " " + i, 0.5f)).ToArray();
	}

	/// <summary>
	/// Texts("Level {0} objective", 2) gives "Level 1 objective" and "Level 2 objective".
	/// </summary>
	static string[] Texts(string format, int count)
	{
		return Enumerable.Range(1, count).Select(i => string.Format(format, i)).ToArray();
	}

	/// <summary>Sets a field that the scene serializes, private ones included.</summary>
	static void Wire(object target, string field, object value)
	{
		// The name must match an instance field of the target's type; otherwise GetField returns
		// null and SetValue throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static void Splash()
	{
		MyAdManager ads = Obj("AdManager", null).AddComponent<MyAdManager>();
		// Sequence 0 skips its first call; the others rotate EMPTY then ADMOB and fail over to ADMOB.
		ads.adSequences = Enumerable.Range(0, 5).Select(i => i == 0
			? new AdSequence { skipFirst = true, adSequence = new[] { AdNetwork.ADMOB } }
			: new AdSequence { skipFirst = false, adSequence = new[] { AdNetwork.EMPTY, AdNetwork.ADMOB }, failOver = AdNetwork.ADMOB }).ToArray();
		// These IDs are what MyAdManager passes in its banner and interstitial requests.
		ads.admobBannerID = "banner-unit";
		ads.admobInterstitialID = "interstitial-unit";
		Obj("Splash", null).AddComponent<LoadNextLevel>();
	}

	/// <summary>
	/// The panel is created inactive, with its laodingScene aimed at the given scene index; its
	/// LoadingBar child starts empty at fill 0.
	/// </summary>
	static laodingScene Loading(string name, GameObject parent, int scene)
	{
		laodingScene loading = Obj(name, parent, false).AddComponent<laodingScene>();
		loading.LoadingSceneIndex = scene;
		loading._LoadingBar = Picture("LoadingBar", loading.gameObject);
		loading._LoadingBar.fillAmount = 0;
		return loading;
	}

	static void Menu()
	{
		GameObject music = Obj("BGMusic", null);
		music.tag = "BGMusic";
		music.AddComponent<AudioSource>();

		GameObject canvas = Obj("Canvas", null);
		// Of the panels made here, only StartPanel starts active; each of the others stays hidden
		// until a script or a "Name SetActive true" line shows it.
		GameObject startPanel = Obj("StartPanel", canvas);
		GameObject exitButton = Obj("ExitButton", startPanel);
		exitButton.AddComponent<Button>();
		GameObject settingPanel = Obj("SettingPanel", canvas, false);
		GameObject difficultyPanel = Obj("DifficultyPanel", canvas, false);
		GameObject levelPanel = Obj("LevelPanel", canvas, false);
		GameObject weaponPanel = Obj("WeaponPanel", canvas, false);
		GameObject storePanel = Obj("StorePanel", canvas, false);
		GameObject exitPanel = Obj("ExitPanel", canvas, false);

		// A root object outside the canvas that carries both the controller and the AudioSource
		// used for clicks.
		SettingController settings = Obj("Settings", null).AddComponent<SettingController>();
		settings.MainManueClip = Clip("menu music", 120);
		settings.BgMusicValume = 0.5f;
		settings.OnButtonPressSource = settings.gameObject.AddComponent<AudioSource>();
		settings.ButtonPressClip = Clip("click", 0.2f);

		// The panel's script sits on the panel it controls, and GenralPanel points back at that
		// same object.
		SettingPanel panel = settingPanel.AddComponent<SettingPanel>();
		settings._SettingPanel = panel;
		panel.GenralPanel = settingPanel;
		panel.mainPanel = startPanel;
		panel.SoundOnoffDropDown = Obj("SoundDropdown", settingPanel).AddComponent<Dropdown>();
		panel.MusicOnOffDropDown = Obj("MusicDropdown", settingPanel).AddComponent<Dropdown>();
		panel.QualityDropDown = Obj("QualityDropdown", settingPanel).AddComponent<Dropdown>();
		panel.DifficultyDropDown = Obj("DifficultyDropdown", settingPanel).AddComponent<Dropdown>();
		// Each listener drops the index it is given and calls the matching SettingPanel method
		// with no argument.
		panel.SoundOnoffDropDown.onValueChanged.AddListener(i => panel.SoundIndex());
		panel.MusicOnOffDropDown.onValueChanged.AddListener(i => panel.MusicIndex());
		panel.QualityDropDown.onValueChanged.AddListener(i => panel.QualityIndex());
		panel.DifficultyDropDown.onValueChanged.AddListener(i => panel.DifficultyIndex());

		MainManueController menu = Obj("MainMenu", canvas).AddComponent<MainManueController>();
		// Wire sets these non-public fields: NextPanel gets the level panel and CurrentPanel the
		// start panel.
		Wire(menu, "NextPanel", levelPanel);
		Wire(menu, "CurrentPanel", startPanel);
		Wire(menu, "SettingPanel", settingPanel);
		menu.MoreGamesURL = "https://example.com/more-games";
		menu.RateUSURL = "https://example.com/rate";
		menu.PrivacyPolicyURL = "https://example.com/privacy";
		menu.StorePanel = storePanel;
		menu.Exitpanel = exitPanel;
		menu.ExitButton = exitButton;

		// Both scripts sit on the difficulty panel, which starts hidden.
		difficultyPanel.AddComponent<DifficuiltyController>();
		difficultyPanel.AddComponent<GameModeCotroller>();

		LevelController levels = levelPanel.AddComponent<LevelController>();
		levels.LevelSelecPanel = levelPanel;
		levels.GameDifficultyPanel = difficultyPanel;
		levels.WeaponSelectionPanel = weaponPanel;
		levels.MaxLevel = Levels;
		// Range(1, Levels) names the buttons Level1 to Level10 at indices 0 to 9, each with a
		// Button; LockImages follow the same order.
		levels.LevelButtons = Enumerable.Range(1, Levels).Select(i => Obj("Level" + i, levelPanel)).ToArray();
		foreach (GameObject button in levels.LevelButtons) button.AddComponent<Button>();
		levels.LockImages = Enumerable.Range(1, Levels).Select(i => Picture("Lock" + i, levelPanel).gameObject).ToArray();

		WeaponStore store = weaponPanel.AddComponent<WeaponStore>();
		store.WeaponInfo = Enumerable.Range(0, WeaponCount).Select(i => Label("WeaponInfo" + i, weaponPanel, "Weapon " + i).gameObject).ToArray();
		// Weapon i costs 500 * i, so weapon 0 is free and weapon 8 costs 4000. indexofweapon
		// equals the array position, LockedTitle is a hidden child of that weapon's info label,
		// and Locked and Selected stay false.
		Wire(store, "AllWeapons", Enumerable.Range(0, WeaponCount).Select(i => new Weapon { price = 500 * i, indexofweapon = i, LockedTitle = Obj("Locked" + i, store.WeaponInfo[i], false) }).ToArray());
		store.AllWeapon3DMesh = Enumerable.Range(0, WeaponCount).Select(i => Obj("WeaponModel" + i, weaponPanel)).ToArray();
		store.ConfirmPurchasepanel = Obj("ConfirmPurchasePanel", weaponPanel, false);
		store.WeaponPrice = Label("WeaponPrice", weaponPanel);
		store.BuyButton = Obj("BuyButton", weaponPanel);
		store.BuyButton.AddComponent<Button>();
		store.EquipedButton = Obj("EquipButton", weaponPanel);
		store.EquipedButton.AddComponent<Button>();
		store.Currentpanel = weaponPanel;
		store.PrevPanel = levelPanel;
		// NextPanel is a hidden loading panel aimed at scene 2, the corridors.
		store.NextPanel = Loading("LoadingPanel", canvas, 2).gameObject;

		Text coins = Label("Coins", canvas);
		// InAppCoins gets the very Text it sits on as its coin display.
		coins.gameObject.AddComponent<InAppCoins>()._CoinsCount = coins;
		Obj("SceneLoader", canvas).AddComponent<loadNextScene>().DailyRewardPanel = Obj("DailyRewardPanel", canvas, false);

		GameAds gameAds = Picture("GameAds", canvas).gameObject.AddComponent<GameAds>();
		// Three ad sprites and three addresses, matched by index.
		gameAds.AllAdsTextures = Enumerable.Range(1, 3).Select(i => new Sprite { name = "game ad " + i }).ToArray();
		gameAds.AllGamesURL = Texts("https://example.com/game-{0}", 3);
		Obj("Adtesting", canvas).AddComponent<Adtesting>();
		Common(canvas);
	}

	/// <summary>What both the menu and the game hold: the no-network, health-kit and not-enough-coins panels.</summary>
	static void Common(GameObject canvas)
	{
		// The no-network panel starts hidden, and ShowNonetworkPanel is what shows it.
		Obj("Connection", canvas).AddComponent<ConnectionavailabiltyModified>().NoNetworkPanel = Obj("NoNetworkPanel", canvas, false);
		UnsufficienctAmountPanel panels = Obj("Unsufficient", canvas).AddComponent<UnsufficienctAmountPanel>();
		panels.HealthPanel = Obj("HealthOfferPanel", canvas, false);
		panels.UnsufficientCoinsPanel = Obj("NotEnoughCoinsPanel", canvas, false);
	}

	/// <summary>
	/// Builds one objective: an AudioSource, the script T, and a child arrow wired into T's
	/// PointingArrow field, so T must declare that field or Wire throws. It also adds a MapMarker
	/// whose icon and arrow are hidden objects under the inner map.
	/// </summary>
	static GameObject Objective<T>(string name, GameObject parent, Vector3 position, GameObject innerMap) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, parent);
		go.transform.position = position;
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		GameObject arrow = Obj(name + " PointingArrow", go);
		Wire(script, "PointingArrow", arrow);
		MapMarker marker = go.AddComponent<MapMarker>();
		marker.MarkerIcon = Obj(name + " icon", innerMap, false).AddComponent<RectTransform>();
		marker.MarkerArrow = Obj(name + " arrow", innerMap, false).AddComponent<MapArrow>();
		marker.MarkerArrow.gameObject.AddComponent<RectTransform>();
		marker.InnerMap = innerMap.GetComponent<InnerMap>();
		// GetField without flags sees public fields only, so each clip is set only when T declares
		// that field publicly; each is a clip of length 1 named after the field.
		foreach (string clip in new[] { "buzzerClip", "WeaponPickSound", "BookPickSound", "PlayerFowllowClip" })
			if (typeof(T).GetField(clip) != null) Wire(script, clip, Clip(clip, 1));
		return go;
	}

	static void Corridors()
	{
		// The counter is a root object, while its two labels sit in the HUD.
		EnemyCounter counter = Obj("EnemyCounter", null).AddComponent<EnemyCounter>();
		GameObject canvas = Obj("Canvas", null);
		GameObject hud = Obj("GamePlayPanel", canvas);
		counter.TotalEnemiesText = Label("EnemiesText", hud);
		counter.TotalGernadText = Label("GrenadesText", hud);

		GameObject player = Obj("Player", null);
		// AI finds the player by this tag in Start.
		player.tag = "Player";
		player.AddComponent<Collider>();
		playercontroller health = player.AddComponent<playercontroller>();
		health.HealthBar = Picture("HealthBar", hud);
		weaponselector weapons = player.AddComponent<weaponselector>();
		weapons.Weapons = Enumerable.Range(0, WeaponCount).Select(i => Obj("Weapon" + i, player)).ToArray();
		// Every weapon starts with 30 rounds.
		weapons.ammo = Enumerable.Repeat(30, WeaponCount).ToArray();
		weapons.AIM = Picture("Aim", hud).gameObject;

		// The container is inactive, so all level contents, bomb tasks and props parented to it
		// stay inactive in the hierarchy until it is shown.
		GameObject container = Obj("LevelContainer", null, false);
		playerPositionHoldar holder = Obj("GameManager", null).AddComponent<playerPositionHoldar>();
		holder.Player = player;
		holder.PlayerPositions = Enumerable.Range(1, Levels).Select(i => Obj("Position" + i, null).transform).ToArray();
		// Level k starts at (0, 0, -k): (0, 0, -1) for level 1 through (0, 0, -10) for level 10.
		for (int i = 0; i < Levels; i++) holder.PlayerPositions[i].position = new Vector3(0, 0, -i - 1);

		InnerMap innerMap = Picture("InnerMap", hud).gameObject.AddComponent<InnerMap>();
		innerMap.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		holder.LevelScontent = new GameObject[Levels];
		counter.Tasks = new GameObject[Levels];
		for (int i = 1; i <= Levels; i++)
		{
			// Level i's content is stored at index i - 1, created inactive under the container.
			GameObject content = holder.LevelScontent[i - 1] = Obj("Level" + i + "Content", container, false);
			// The pickup's weapon index cycles through 1 to 8: levels 1 to 8 get 1 to 8, level 9
			// gets 1 and level 10 gets 2.
			Objective<WeaponPicker>("WeaponPickup" + i, content, new Vector3(20, 0, 5), innerMap.gameObject).GetComponent<WeaponPicker>().pickweaponindex = 1 + (i - 1) % 8;
			Objective<secretbook>("SecretBook" + i, content, new Vector3(-20, 0, 5), innerMap.gameObject);
			GameObject hostage = Objective<Hostage>("Hostage" + i, content, new Vector3(0, 0, -150), innerMap.gameObject);
			// The script's StopDistance and the agent's stoppingDistance are both 2.
			hostage.GetComponent<Hostage>().StopDistance = 2;
			hostage.AddComponent<Animator>();
			hostage.AddComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance = 2;
			// Bomb tasks hang from the container rather than the level content. Each is kept in
			// counter.Tasks at i - 1, tagged Bomb, given weapon index 8 and hidden.
			GameObject task = counter.Tasks[i - 1] = Objective<WeaponPicker>("BombTask" + i, container, new Vector3(30, 0, 30), innerMap.gameObject);
			task.tag = "Bomb";
			task.GetComponent<WeaponPicker>().pickweaponindex = 8;
			task.SetActive(false);
			// Level i gets EnemiesPerLevel[i - 1] enemies in a row along z, starting at 10 in
			// steps of 2: level 6 has 7 of them, at z 10 to 22.
			for (int j = 1; j <= EnemiesPerLevel[i - 1]; j++)
			{
				GameObject enemy = Obj("Enemy" + j, content);
				enemy.transform.position = new Vector3(0, 0, 8 + 2 * j);
				enemy.AddComponent<Collider>();
				enemy.AddComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance = 2;
				enemy.AddComponent<AI>();
			}
		}

		// The registry is a root object, so it stays active while the enemies that add themselves
		// to it sit in hidden level content.
		Obj("NPCRegistry", null).AddComponent<NPCRegistry>();

		GamePlayUIController ui = Obj("UIController", canvas).AddComponent<GamePlayUIController>();
		ui.GamePlayPanel = hud;
		// LoadingBack is aimed at scene 1, the menu, and LoadingCurrent at scene 2, these same
		// corridors.
		ui.LoadingPanelBack = Loading("LoadingBack", canvas, 1).gameObject;
		ui.LoadingPanelCurrent = Loading("LoadingCurrent", canvas, 2).gameObject;
		ui.PausePanel = Obj("PausePanel", canvas, false);
		ui.levelUpPanel = Obj("LevelUpPanel", canvas, false);
		ui.LevelUpText = Label("LevelUpText", ui.levelUpPanel);
		// The next, home and replay buttons are hidden children of the level-up panel, each with a
		// Button.
		ui.LevelUpButtons = new[] { "NextButton", "HomeButton", "ReplayButton" }.Select(n => Obj(n, ui.levelUpPanel, false)).ToArray();
		foreach (GameObject button in ui.LevelUpButtons) button.AddComponent<Button>();
		ui.levelFailedPanel = Obj("LevelFailedPanel", canvas, false);
		ui.LevelFailText = Label("LevelFailText", ui.levelFailedPanel);
		ui.LevelObjectPanel = Obj("ObjectivePanel", canvas, false);
		ui.LevelObejctiveText = Label("ObjectiveText", ui.LevelObjectPanel);
		// Ten objective texts and ten completion texts, one per level at index level - 1.
		ui.LevelObjectiveTxts = Texts("Level {0} objective", Levels);
		ui.LevelCompleteText = Texts("Level {0} complete", Levels);
		// Each cause of failure has a single text here.
		ui.LevelFailText_Mines = new[] { "A mine went off" };
		ui.LevelFailText_Grenad = new[] { "A grenade got you" };
		ui.LevelFailText_Time = new[] { "Time is up" };
		ui.LevelFailTexts = new[] { "You were killed", "Mission failed" };
		ui.LevelContainer = container;

		GamePlayNotificationController notifications = Obj("Notifications", canvas).AddComponent<GamePlayNotificationController>();
		notifications.notificationPanel = Obj("NotificationPanel", canvas, false);
		notifications._notificationText = Label("NotificationText", notifications.notificationPanel);
		notifications._notificationText.gameObject.AddComponent<Animator>();
		Obj("RuntimeNotification", canvas).AddComponent<RuntimeNotification>();
		Timer timer = Obj("Timer", canvas).AddComponent<Timer>();
		timer.TimerPanel = Obj("TimerPanel", hud, false);
		timer.TimerText = Label("TimerText", timer.TimerPanel);
		Obj("TypeWritter", canvas).AddComponent<TypeWritter>();

		FPSWeaponInputController controls = Obj("Controls", hud).AddComponent<FPSWeaponInputController>();
		controls.SitBtn = Obj("SitButton", hud);
		// The stand button starts hidden while the sit button shows.
		controls.StandBtn = Obj("StandButton", hud, false);
		PlayerHealthManager kits = Obj("HealthManager", hud).AddComponent<PlayerHealthManager>();
		kits.RemainingHealthPacketsTxt = Label("HealthKitsText", hud);
		kits.sufficientHealthPnl = Obj("FullHealthPanel", canvas, false);
		Text score = Label("Score", hud);
		score.gameObject.AddComponent<scoretext>().ScoreText = score;

		// The barrel and the props below are parented to the inactive container.
		explosive barrel = Obj("Barrel", container).AddComponent<explosive>();
		barrel.transform.position = new Vector3(8, 0, 3);
		barrel.gameObject.AddComponent<Collider>();
		// Debris and Blast are made with new GameObject rather than Obj, so they have no parent,
		// and both are passed through Engine.KeepAside.
		barrel.spawnobject = Engine.KeepAside(new GameObject("Debris")).transform;
		barrel.explosion = Engine.KeepAside(new GameObject("Blast"));
		Obj("Flames", container).AddComponent<flamedamage>();
		GameObject crate = Obj("Crate", container);
		crate.transform.position = new Vector3(9, 0, 4);
		crate.AddComponent<Collider>();
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<AudioSource>();
		// Impacts, footsteps and ambience each get three clips from Clips.
		crate.AddComponent<ImpactAudio>().impactSounds = Clips("impact", 3);
		GameObject steps = Obj("Footsteps", player);
		steps.AddComponent<AudioSource>();
		steps.AddComponent<footsounds>().Sounds = Clips("step", 3);
		GameObject ambience = Obj("Ambience", container);
		ambience.AddComponent<AudioSource>();
		ambience.AddComponent<playrandomsound>().Sounds = Clips("ambience", 3);
		Obj("Lamp", container).AddComponent<Light>().gameObject.AddComponent<Lightflicker>();
		Obj("Kunai", container).AddComponent<KunaiRotation>().ySpeed = 180;
		Obj("GameControl", canvas).AddComponent<gamecontrol1>();
		GameObject exit = Obj("Exit", container);
		// The exit sits at (-5, 0, -5) with a Collider and the levelup script.
		exit.transform.position = new Vector3(-5, 0, -5);
		exit.AddComponent<Collider>();
		exit.AddComponent<levelup>();
		// The corridors end with the same shared panels as the menu.
		Common(canvas);
	}
}
