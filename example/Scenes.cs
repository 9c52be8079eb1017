// The game's scenes, built in code as the editor's scene files hold them: Menu, the fifteen levels
// LVL_act_level and Tests, each component's inspector fields wired. Art and sound are placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scenes
{
	public static void Build(string name)
	{
		if (name == "Menu")
			Menu();
		else if (name == "Tests")
			Tests();
		else
			Level(name[4] - '0', name[6] - '0');
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>An object with a collider, for the host's enter, exit and hit.</summary>
	static GameObject Body(string name, float x, float y)
	{
		var go = Obj(name, null, true, x, y);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static Button Button(GameObject go, UnityAction action = null)
	{
		go.AddComponent<Image>();
		var button = go.AddComponent<Button>();
		if (action != null)
			button.onClick.AddListener(action);
		return button;
	}

	static Button Button(string name, GameObject parent, UnityAction action)
	{
		return Button(Obj(name, parent), action);
	}

	static T Art<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}

	static void Sound(string name, SoundManager.SoundName sound)
	{
		var source = Add<SoundBaseScript>(name);
		typeof(SoundBaseScript).GetField("SoundName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(source, sound);
		source.GetComponent<AudioSource>().clip = Art<AudioClip>("Sounds/" + sound);
	}

	static AchievementUI AchievementView(GameObject go)
	{
		var view = go.AddComponent<AchievementUI>();
		view.AchievementPanel = go.AddComponent<Image>();
		view.AchievementImage = Add<RawImage>("Icon", go);
		view.AchievementText = Add<Text>("Text", go);
		return view;
	}

	static void Achievements(GameObject parent)
	{
		var manager = Add<AchievemetnsManager>("AchievemetnsManager", parent);
		manager.AchievementPrefab = AchievementView(Engine.Asset("Achievement")).gameObject;
		manager.AchievementLayout = Obj("AchievementLayout", manager.gameObject);
		var notify = Add<AchievementNotify>("AchievementNotify");
		notify.notification = AchievementView(Obj("AchievementNotification", notify.gameObject, false));
	}

	static void Menu()
	{
		var sound = Add<SoundManager>("SoundManager");
		sound.MusicSource = sound.gameObject.AddComponent<MusicBaseScript>().GetComponent<AudioSource>();
		var music = new[] { "menu", "act_1", "act_2", "act_3" }.Select(clip => Art<AudioClip>("Music/" + clip)).ToArray();
		sound.menu = music[0];
		sound.act_1 = music[1];
		sound.act_2 = music[2];
		sound.act_3 = music[3];
		sound.musicAudioClip = music;
		var audio = Add<AudioManager>("AudioManager");
		audio.Clips = new[] { "Bonus", "Bamp1", "Bamp2", "Bamp3", "Bamp4" }.Select(clip =>
			new Audio { Name = clip, Clip = Art<AudioClip>("Sounds/" + clip), Source = Add<AudioSource>(clip, audio.gameObject) }).ToArray();
		audio.SoundSlider = Add<Slider>("AudioSoundSlider", audio.gameObject);
		audio.MusicSlider = Add<Slider>("AudioMusicSlider", audio.gameObject);
		Add<AnalyticManager>("AnalyticManager");
		var ads = Add<AdsManager>("AdsManager");
		ads.UnityId = "1234567";
		ads.UnityTestMode = true;
		Sound("CoinSound", SoundManager.SoundName.Coin);
		Sound("BonusSound", SoundManager.SoundName.Bonus);
		Sound("WheelSound", SoundManager.SoundName.Wheel);

		var menu = Add<MenuController>("MenuController");
		menu.mainPanel = Obj("MainPanel");
		menu.settingPanel = Obj("SettingPanel", null, false);
		menu.achievementsPanel = Obj("AchievementsPanel", null, false);
		menu.characterPanel = Obj("CharacterPanel", null, false);
		menu.levels = Obj("Levels", null, false);
		var logo = Add<Logo>("Logo", null, false);
		Button(logo.gameObject, logo.Hie);
		menu.logo = logo.gameObject;
		Button("MainButton", null, menu.ToMainPanel);
		Button("SettingsButton", null, menu.ToSetting);
		Button("AchievementsButton", null, menu.ToAchievements);
		Button("CharacterButton", null, menu.ToCharacter);
		Button("LevelsButton", null, menu.ToLevels);

		var settings = Add<Settings>("Settings", menu.settingPanel);
		settings.soundSlider = Add<Slider>("SoundSlider", settings.gameObject);
		settings.musicSlider = Add<Slider>("MusicSlider", settings.gameObject);
		var credits = Add<Credits>("Credits", null, false);
		credits.creditsImage = credits.gameObject.AddComponent<Image>();
		credits.creditsSpites = new[] { 1, 2, 3 }.Select(i => Art<Sprite>("Credits/credits_" + i)).ToArray();
		Button("NextCredit", credits.gameObject, credits.NextSprite);
		Button("CreditsButton", menu.settingPanel, () => credits.gameObject.SetActive(true));
		Achievements(menu.achievementsPanel);

		// Character panel: the mask shop, the dress icon and the fortune wheel; UIManager and
		// ScoresManager run from the start, since the menu's key 1 adds crystals through them.
		var panel = menu.characterPanel;
		var ui = Add<UIManager>("UIManager");
		Add<ScoresManager>("ScoresManager");
		ui.crystalShopTxt = Add<Text>("ShopCrystals", panel);
		ui.crystalWheelText = Add<Text>("WheelCrystals", panel);
		ui.coinsText = Add<Text>("Coins", panel);
		ui.crystalIcon = Art<Sprite>("UI/crystal");
		ui.whichPrizePanel = Obj("PrizePanel", panel, false);
		ui.whichPrizeText = Add<Text>("PrizeText", ui.whichPrizePanel);
		ui.prizeIcon = Add<Image>("PrizeIcon", ui.whichPrizePanel);
		ui.crystalAnswerPanel = Obj("CrystalAnswer", ui.whichPrizePanel, false);
		ui.maskAnswerPanel = Obj("MaskAnswer", ui.whichPrizePanel, false);
		ui.unlockAllSkins = Obj("UnlockAll", panel, false);
		ui.wheelblockPanel = Obj("WheelBlock", panel, false);
		ui.toSpinYouNeedCoin = Obj("NeedCoin", panel, false);
		ui.youHaveNoCoin = Obj("NoCoin", panel, false);
		ui.internetRequiremntPanel = Obj("NoInternet", panel, false);
		for (int id = 1; id <= 5; id++)
		{
			var item = Add<Item>("Item" + id, panel);
			Button(item.gameObject);
			item.ID = id;
			item.chooseFrame = Obj("Frame", item.gameObject, false);
			item.block = Obj("Block", item.gameObject);
		}
		var shop = Add<NewShopManager>("NewShopManager", panel);
		shop.jsonHeads = Resources.Load<TextAsset>("heads");
		shop.selectedItemIcon = Add<Image>("SelectedIcon", panel);
		shop.crystalCountTxt = ui.crystalShopTxt;
		shop.itemNameTxt = Add<Text>("ItemName", panel);
		shop.itemDescriptionTxt = Add<Text>("ItemDescription", panel);
		shop.buyBtn = Button("Buy", panel, shop.BuyItem).gameObject;
		shop.dressBtn = Button("Dress", panel, shop.Dress).gameObject;
		Add<Main>("Main", panel).currentItemDress = Add<Image>("CurrentDress", panel);
		var wheel = Add<FortuneWheel>("Wheel", panel);
		wheel.itemsCount = 6;
		wheel.coin = Add<Animator>("Coin", panel).gameObject;
		Button("InsertCoin", panel, wheel.InsertCoin);
		Button("Spin", panel, wheel.StartSpin);
		Button("WatchVideo", panel, wheel.AcceptVideoAds);
		Button("Ok", ui.maskAnswerPanel, wheel.Ok);

		var shopItem = Engine.Asset("ShopItem");
		Button(shopItem);
		shopItem.AddComponent<ShopItemUI>();
		var skins = Add<ShopManager>("ShopManager");
		skins.ShopItemPrefab = shopItem;
		skins.ShopItemLayout = Obj("ShopLayout", skins.gameObject);

		// Acts and their levels; LevelManager comes before its buttons: the engine orders no Starts.
		var acts = Add<ActController>("ActController", menu.levels);
		acts.actPanel = Obj("ActPanel", menu.levels);
		Button("BackToActs", menu.levels, acts.ToActPanel);
		UnityAction[] toAct = { acts.ToAct1, acts.ToAct2, acts.ToAct3 };
		var actPanels = new GameObject[3];
		for (int a = 1; a <= 3; a++)
		{
			var act = actPanels[a - 1] = Obj("Act" + a, menu.levels, false);
			var actButton = Add<ActButton>("ActButton" + a, acts.actPanel);
			Button(actButton.gameObject, toAct[a - 1]);
			actButton.first = a == 1;
			actButton.playerPrefsName = "LVL_" + a + "_1";
			actButton.openIcon = Art<Sprite>("UI/act_open");
			actButton.closeIcon = Art<Sprite>("UI/act_closed");
			actButton.levelPanel = act;
			var buttons = new LevelButton[5];
			var manager = Add<LevelManager>("LevelManager" + a, act);
			manager.actNum = a;
			manager.lvlBtns = buttons;
			var markers = new GameObject[5];
			for (int l = 1; l <= 5; l++)
			{
				var button = buttons[l - 1] = Add<LevelButton>("Level_" + a + "_" + l, act);
				Button(button.gameObject);
				button.lvlNumber = l;
				button.levelNew = Art<Sprite>("UI/level_new");
				button.levelLocked = Art<Sprite>("UI/level_locked");
				button.levelOpened = Art<Sprite>("UI/level_opened");
				markers[l - 1] = Obj("Marker_" + a + "_" + l, act);
			}
			var controller = Add<LevelController>("LevelController" + a, act);
			controller.actName = "Act" + a;
			controller.levelButtonOff = markers;
		}
		acts.act1 = actPanels[0];
		acts.act2 = actPanels[1];
		acts.act3 = actPanels[2];

		Button(Add<Advice>("Advice").gameObject);
		Add<FPSDisplay>("FPS");
		Add<DontGoToSleep>("DontGoToSleep");
		Add<EnableCameraDepthInForward>("Camera").tag = "MainCamera";
		Add<BillBoard>("BillBoard");
		var load = Add<LoadLevel>("LoadLevel");
		load.levelName = "LVL_1_1";
		Button(load.gameObject, load.LoadLvl);
	}

	static void Level(int act, int level)
	{
		var info = Add<LevelInfo>("LevelInfo");
		info.act = act;
		info.level = level;
		var player = Body("Player", 0, 0);
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<CharController>().speed = 4;
		var ability = player.AddComponent<PlayerAbility>();
		ability.maxHP = 3;
		ability.particleBoom = Engine.Asset("Boom");
		Body("Crystal", 2, 0).tag = "Crystal";
		Body("BonusCrystal", 3, 0).AddComponent<Crystal>();
		var wall = Body("Wall", 0, 2);
		wall.AddComponent<SpriteRenderer>();
		wall.AddComponent<CollisionChecker>();
		var spikes = Body("SpikeWall", 0, -2);
		spikes.AddComponent<SpriteRenderer>().material.SetFloat("_Opacity", 1);
		spikes.AddComponent<CollisionChecker>().hasSpikes = true;
		spikes.AddComponent<Loose>();
		var enemy = Body("Enemy", 5, 0);
		enemy.AddComponent<Enemy>().speed = 2;
		var patrol = enemy.AddComponent<WaypointManager>();
		patrol.distanceToWD = 0.1f;
		patrol.waypoints = new[] { Obj("Waypoint1", null, true, 5, 0), Obj("Waypoint2", null, true, 5, 4), Obj("Waypoint3", null, true, 9, 4) };
		var guard = Body("Guard", -4, 0);
		guard.AddComponent<Guard>();
		Add<EnergyGuard>("EnergyGuard", guard).gameObject.AddComponent<Animator>();
		var laser = Add<LaserBeam>("Laser");
		laser.maxCD = 3;
		laser.laserPrefab = Engine.Asset("LaserRay");
		Body("Goal", 8, 0).AddComponent<CompleteControl>();

		var menu = Add<GameMenu>("GameMenu");
		menu.winPanel = Obj("WinPanel", null, false);
		menu.failPanel = Obj("FailPanel", null, false);
		menu.pausePanel = Obj("PausePanel", null, false);
		menu.endLevel = Obj("EndPanel", null, false);
		menu.crystalsCountTxt = Add<Text>("PauseCrystals", menu.pausePanel);
		menu.advices = Button(Add<Advice>("Advice").gameObject).gameObject;
		// Pausing the game pauses its audio too; going back, replaying or leaving for the Menu resumes it.
		Button("PauseButton", null, menu.OnPause).onClick.AddListener(() => SoundManager.Instance.PauseAllAudio());
		var leaves = new[] { Button("BackToGame", menu.pausePanel, menu.BackToGame),
			Button("Replay", menu.pausePanel, menu.ReplayAtLevel), Button("MainMenu", menu.pausePanel, menu.ToMainMenu) };
		foreach (var leave in leaves)
			leave.onClick.AddListener(() => SoundManager.Instance.ResumePausedAudio());
		Button(Add<NextLevel>("NextLevel", menu.winPanel).gameObject);

		var runner = Obj("Runner", null, true, 10, -4);
		runner.AddComponent<Rigidbody2D>();
		Body("WinTrigger", 0, -4).AddComponent<Win>().tweener = runner.AddComponent<LevelTweener>();
		// Act 1's levels force its music; the other acts keep the clip that the scene's act picks.
		if (act == 1)
			Add<AudioLevelControl>("AudioLevelControl");
		Sound("BonusSound", SoundManager.SoundName.Bonus);
	}

	static void Tests()
	{
		Add<AchievementsTest>("AchievementsTest");
		Achievements(null);
		Add<ProfileTest>("ProfileTest");
		var testUi = Add<TestUi>("TestUi");
		Button(testUi.gameObject, testUi.Click);
		var test = Add<Test>("Test", null, false);
		Button("RunTest", null, () => test.gameObject.SetActive(true));
	}
}
