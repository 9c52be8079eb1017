/*
 * Drives the Menu scene through the Game helper and checks its panels, act and level buttons, mask
 * shop, fortune wheel, achievements, skin list, sound volumes and credits. It also checks a few
 * screen helpers and the Tests scene. Saved state is set directly through PlayerPrefs and
 * SaveData, then picked up by loading Menu again, since panels are expected to read it as the
 * scene loads. Results come from the text show prints, from the XML files in the run's own data
 * folder, from logged output and from static instances such as SoundManager.Instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuShowsOnePanelPerButtonTheLogoOnceAndTakesItsKeys()
	{
		// A fresh run shows the logo. A settings click activates SettingPanel while every other
		// panel checked stays inactive.
		var game = new Game();
		Assert.StartsWith("Logo: active", game.Show("Logo"));
		game.Run("click SettingsButton");
		Assert.StartsWith("SettingPanel: active", game.Show("SettingPanel"));
		foreach (var panel in new[] { "MainPanel", "AchievementsPanel", "CharacterPanel", "Levels" })
			Assert.StartsWith(panel + ": inactive", game.Show(panel));
		// Loading Menu again in the same run leaves the logo hidden, so it shows once per run.
		// Alpha1 gives 10 crystals, shown on the wheel, and H sets crystals back to 0.
		game.Run("load Menu", "key Alpha1");
		Assert.StartsWith("Logo: inactive", game.Show("Logo"));
		Assert.Contains("text=\"X 10\"", game.Show("WheelCrystals"));
		game.Run("key H");
		Assert.Equal(0, SaveData.Crystals);
	}

	[Fact]
	public void ActsOpenOnlyFromTheirSavedKeys()
	{
		// ActButton2 is locked on a fresh save, so the host refuses the click and logs that it
		// can't be clicked.
		var game = new Game("click LevelsButton", "click ActButton2");
		Assert.Contains("ActButton2 can't be clicked", game.Output);
		Assert.Contains("sprite=act_open color=(1, 1, 1) interactable=yes", game.Show("ActButton1"));
		Assert.Contains("sprite=act_closed color=(1, 1, 1) interactable=no", game.Show("ActButton3"));
		// Saving LVL_2_1 opens act 2. After Menu reloads, its button is open and its click swaps
		// ActPanel for Act2; BackToActs swaps them back.
		PlayerPrefs.SetInt("LVL_2_1", 1);
		game.Run("load Menu", "click LevelsButton", "click ActButton2");
		Assert.Contains("sprite=act_open color=(1, 1, 1) interactable=yes", game.Show("ActButton2"));
		Assert.StartsWith("Act2: active", game.Show("Act2"));
		Assert.StartsWith("ActPanel: inactive", game.Show("ActPanel"));
		game.Run("click BackToActs");
		Assert.StartsWith("ActPanel: active", game.Show("ActPanel"));
		Assert.StartsWith("Act2: inactive", game.Show("Act2"));
	}

	[Fact]
	public void LevelButtonsFollowTheirSavedStateAndOnlyOpenOnesLoad()
	{
		var game = new Game();
		// Saved state 1 shows as level_new with its marker hidden, and 2 as level_opened with its
		// marker shown. Level_1_1 is opened with no saved value. Unsaved Level_1_4 is locked, and
		// its click leaves the scene at Menu.
		PlayerPrefs.SetInt("LVL_1_2", 1);
		PlayerPrefs.SetInt("LVL_1_3", 2);
		PlayerPrefs.SetInt("Act1", 2);
		game.Run("load Menu", "click LevelsButton", "click ActButton1", "click Level_1_4");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Contains("sprite=level_opened", game.Show("Level_1_1"));
		Assert.Contains("sprite=level_new", game.Show("Level_1_2"));
		Assert.Contains("sprite=level_opened", game.Show("Level_1_3"));
		Assert.Contains("sprite=level_locked", game.Show("Level_1_4"));
		Assert.StartsWith("Marker_1_2: inactive", game.Show("Marker_1_2"));
		Assert.StartsWith("Marker_1_3: active", game.Show("Marker_1_3"));
		// Clicking a level in state 1 loads its scene.
		game.Run("click Level_1_2");
		Assert.Equal("LVL_1_2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ShopSellsAMaskForMoreThanFiveCrystalsAndDressesIt()
	{
		// Selecting Item2 moves the frame to it and fills the shared fields with its head sprite,
		// name and description.
		var game = new Game("click CharacterButton", "click Item2");
		Assert.Contains("Frame: active", game.Show("Item2"));
		Assert.Contains("Frame: inactive", game.Show("Item1"));
		Assert.Contains("sprite=head_2", game.Show("SelectedIcon"));
		Assert.Contains("text=\"Owl\"", game.Show("ItemName"));
		Assert.Contains("text=\"Sees in the dark\"", game.Show("ItemDescription"));
		// Exactly 5 crystals is not enough: the count stays 5 and Buy stays shown.
		SaveData.Crystals = 5;
		game.Run("click Buy");
		Assert.Equal(5, SaveData.Crystals);
		Assert.StartsWith("Buy: active", game.Show("Buy"));
		// After Alpha1 adds crystals the purchase goes through. It saves Item_2 as 1, unblocks the
		// item, swaps Buy for Dress and reports a Mask event with 2 bought masks. Dress then sets
		// CurrentDress to 2.
		game.Run("key Alpha1", "click Buy", "click Dress");
		Assert.Equal(10, SaveData.Crystals);
		Assert.Equal(1, PlayerPrefs.GetInt("Item_2"));
		Assert.Contains("Block: inactive", game.Show("Item2"));
		Assert.StartsWith("Dress: active", game.Show("Dress"));
		Assert.Contains("Mask {Bought masks: 2}", AppMetrica.Instance.Events);
		Assert.Equal(2, SaveData.CurrentDress);
		Assert.Contains("sprite=head_2", game.Show("CurrentDress"));
	}

	[Fact]
	public void WheelTakesOneCoinASpinAndPaysAPrize()
	{
		// With no coin, inserting and spinning show NoCoin and NeedCoin, and WatchVideo with the
		// net off shows NoInternet. Two videos and two inserts leave Coins at 1, so only one coin
		// goes in per spin.
		var game = new Game("click CharacterButton", "click InsertCoin", "click Spin");
		Assert.StartsWith("NoCoin: active", game.Show("NoCoin"));
		Assert.StartsWith("NeedCoin: active", game.Show("NeedCoin"));
		game.Run("net off", "click WatchVideo");
		Assert.StartsWith("NoInternet: active", game.Show("NoInternet"));
		game.Run("net on", "click WatchVideo", "click WatchVideo", "click InsertCoin", "click InsertCoin");
		Assert.Equal(1, SaveData.Coins);
		Assert.Contains("triggers=Insert", game.Show("Coin"));
		// One second into the spin, WheelBlock covers the wheel. Six seconds in, the spin is over,
		// the block is gone, the inserted coin is spent and the prize is paid.
		game.Run("click Spin", "wait 1");
		Assert.StartsWith("WheelBlock: active", game.Show("WheelBlock"));
		game.Run("wait 5");
		Assert.False(Game.Find("Wheel").GetComponent<FortuneWheel>().spin);
		Assert.StartsWith("WheelBlock: inactive", game.Show("WheelBlock"));
		Assert.Equal(0, SaveData.WasCoinInsert);
		// The spin stops at 115 degrees, a crystal sector.
		Assert.Contains("text=\"you get 3 crystal\"", game.Show("PrizePanel"));
		Assert.Equal(3, SaveData.Crystals);
	}

	[Fact]
	public void WheelSectorsGiveCrystalsOrAMaskNotYetOwnedUntilAllAreOwned()
	{
		var game = new Game("click CharacterButton");
		var wheel = Game.Find("Wheel");
		// WhichPrize reads the wheel's z rotation. At 100 degrees it lands on a crystal sector
		// paying 3; at 45 degrees, a mask sector.
		wheel.transform.rotation = Quaternion.Euler(0, 0, 100);
		wheel.SendMessage("WhichPrize");
		Assert.Equal(3, SaveData.Crystals);
		// Mask ids 0 to 5 are all owned except 4, so the mask sector must give Item_4 and show
		// head_4. Ok then dresses it. With all six owned, the same sector shows UnlockAll instead.
		for (int id = 0; id < 6; id++)
			PlayerPrefs.SetInt("Item_" + id, id == 4 ? 0 : 1);
		wheel.transform.rotation = Quaternion.Euler(0, 0, 45);
		wheel.SendMessage("WhichPrize");
		Assert.Equal(1, PlayerPrefs.GetInt("Item_4"));
		Assert.Contains("sprite=head_4", game.Show("PrizeIcon"));
		game.Run("click Ok");
		Assert.Equal(4, SaveData.CurrentDress);
		wheel.SendMessage("WhichPrize");
		Assert.StartsWith("UnlockAll: active", game.Show("UnlockAll"));
	}

	[Fact]
	public void AchievementsAreSeededListedAndCompletedOnce()
	{
		// A fresh run seeds the list with entries such as ach_1, ach_3 and the collect-10-crystals
		// goal, and none is completed in the saved file.
		var game = new Game("click AchievementsButton");
		var entries = game.Show("AchievementLayout");
		Assert.Contains("texture=ach_1", entries);
		Assert.Contains("texture=ach_3", entries);
		Assert.Contains("text=\"Collect 10 crystals\"", entries);
		Assert.DoesNotContain("<IsCompleted>true", game.File("achievements.xml"));
		// The Tests scene's build index has no music clip: SoundManager logs that as it loads.
		game.Printed("load Tests");
		// Loading the Tests scene adds one step, completing the "Start the game" achievement and
		// showing its notification.
		Assert.Contains("<Progress>1</Progress>", game.File("achievements.xml"));
		Assert.Contains("text=\"Start the game\"", game.Show("AchievementNotification"));
		// The notification is hidden by hand so the next one can be told apart.
		Game.Find("AchievementNotification").SetActive(false);
		// Four steps on id 2 leave it short of its goal. A step on id 0 adds no second completion
		// and no notification. The fifth step on id 2 reaches 5 and shows "Finish 5 levels".
		for (int i = 0; i < 4; i++)
			AchievemetnsManager.Instance.AddProgress(2);
		AchievemetnsManager.Instance.AddProgress(0);
		Assert.Single(game.File("achievements.xml").Split("<IsCompleted>true").Skip(1));
		Assert.StartsWith("AchievementNotification: inactive", game.Show("AchievementNotification"));
		AchievemetnsManager.Instance.AddProgress(2);
		Assert.Contains("<Progress>5</Progress>", game.File("achievements.xml"));
		Assert.Contains("text=\"Finish 5 levels\"", game.Show("AchievementNotification"));
	}

	[Fact]
	public void SkinListShowsOneEntryPerItemAndTheClickedOneIsTheSkin()
	{
		// The skin list holds three ShopItem clones, named apart by a # suffix. After the two
		// clicks only the middle entry is not hidden, and the profile's skin is head_2.
		var game = new Game("click ShopItem(Clone)#1", "click ShopItem(Clone)#2");
		var entries = game.Show("ShopLayout").Split('\n').Where(l => l.Contains("ShopItem(Clone)"));
		Assert.Equal(new[] { true, false, true }, entries.Select(l => l.Contains("hidden")));
		Assert.Equal("head_2", Profile.Instance.GetCharacterTexture().name);
		// A separate list loaded from shop.xml gets an item added, one removed and one replaced.
		// The reload is expected to read back Frog, Owl, Bear, and the file holds Frog.
		var list = new ShopItemsList();
		list.LoadAll();
		list.Add(new ShopItem { Index = 3, Name = "Bear", Cost = 15 });
		list.Remove(list.Items[0]);
		list.ReplaceAtIndex(0, new ShopItem { Index = 5, Name = "Frog", Cost = 20 });
		list.Reload();
		Assert.Equal(new[] { "Frog", "Owl", "Bear" }, list.Items.Select(i => i.Name));
		Assert.Contains("<Name>Frog</Name>", game.File("shop.xml"));
	}

	[Fact]
	public void SoundsFollowSavedVolumesScenesAndPauses()
	{
		// Both sliders save to PlayerPrefs and apply at once: SoundVolume 0.5 on effect sources
		// such as CoinSound, 0.25 on the menu music.
		var game = new Game("click SettingsButton", "slide SoundSlider 0.5", "slide MusicSlider 0.25");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Contains("volume=0.5", game.Show("CoinSound"));
		Assert.Contains("audio=menu:playing volume=0.25", game.Show("SoundManager"));
		// Playing Coin leaves the wheel sound stopped. Pausing and resuming all audio takes Coin
		// from paused back to playing.
		SoundManager.Instance.PlaySound(SoundManager.SoundName.Coin);
		Assert.Contains("audio=Coin:playing", game.Show("CoinSound"));
		Assert.Contains("audio=Wheel:stopped", game.Show("WheelSound"));
		SoundManager.Instance.PauseAllAudio();
		Assert.Contains("audio=Coin:paused", game.Show("CoinSound"));
		SoundManager.Instance.ResumePausedAudio();
		Assert.Contains("audio=Coin:playing", game.Show("CoinSound"));
		// AudioManager keeps its own sound and music volumes, set by a second pair of sliders.
		game.Run("slide AudioSoundSlider 0.3", "slide AudioMusicSlider 0.2");
		Assert.Equal((0.3f, 0.2f), (AudioManager.Instance.SoundVolume, AudioManager.Instance.MusicVolume));
		AudioManager.Instance.Play("Bamp2");
		Assert.Contains("audio=Bamp2:playing", game.Show("Bamp2"));
		// Within an act the paused music is not restarted; a new act starts its clip.
		game.Run("load LVL_2_1", "click PauseButton", "load LVL_2_2");
		Assert.Contains("audio=act_2:paused", game.Show("SoundManager"));
		// Replay reloads the level with the same clip, so it must resume the paused music.
		game.Run("click PauseButton", "click Replay");
		Assert.Contains("audio=act_2:playing", game.Show("SoundManager"));
		// A level from another act switches the clip: act 3, then act 1.
		game.Run("load LVL_3_1");
		Assert.Contains("audio=act_3:playing", game.Show("SoundManager"));
		game.Run("load LVL_1_2");
		Assert.Contains("audio=act_1:playing", game.Show("SoundManager"));
		// With the menu clip set by hand, loading an act 1 level still puts act_1 back on and
		// playing.
		SoundManager.Instance.SetMusicClip(SoundManager.Instance.menu);
		game.Run("load LVL_1_3");
		Assert.Contains("audio=act_1:playing", game.Show("SoundManager"));
	}

	[Fact]
	public void CreditsPageThroughThenHideAndStartAgain()
	{
		// Credits page through three sprites. A click on the last hides the panel, and opening it
		// again starts from credits_1.
		var game = new Game("click SettingsButton", "click CreditsButton", "click NextCredit", "click NextCredit");
		Assert.Contains("sprite=credits_3", game.Show("Credits"));
		game.Run("click NextCredit");
		Assert.StartsWith("Credits: inactive", game.Show("Credits"));
		game.Run("click CreditsButton");
		Assert.Contains("sprite=credits_1", game.Show("Credits"));
		game.Run("click NextCredit");
		Assert.Contains("sprite=credits_2", game.Show("Credits"));
	}

	[Fact]
	public void ScreenHelpersDoTheirSmallJobs()
	{
		var game = new Game();
		var camera = Game.Find("Camera");
		// The camera is turned 30 degrees, and after a second the billboard is expected to show
		// the same rotation.
		camera.transform.rotation = Quaternion.Euler(0, 0, 30);
		game.Run("wait 1", "click Logo");
		// The FPS label is captured as drawn text, and its figures vary, so only its form is
		// matched.
		Assert.Matches("gui=\"\\d+\\.\\d ms \\(\\d+ fps\\)\"", game.Show("FPS"));
		Assert.Contains("rot=30", game.Show("BillBoard"));
		// Startup helpers are expected to run in the background, keep the screen awake and set the
		// camera's depth mode. Sending Set after a change to DepthNormals keeps the new mode.
		Assert.True(Application.runInBackground);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(DepthTextureMode.Depth, camera.GetComponent<Camera>().depthTextureMode);
		camera.GetComponent<Camera>().depthTextureMode = DepthTextureMode.DepthNormals;
		camera.SendMessage("Set");
		Assert.Equal(DepthTextureMode.DepthNormals, camera.GetComponent<Camera>().depthTextureMode);
		Assert.StartsWith("Logo: inactive", game.Show("Logo"));
		// The LoadLevel button loads the first level.
		game.Run("click LoadLevel");
		Assert.Equal("LVL_1_1", SceneManager.GetActiveScene().name);
		// The Tests scene plays on its own, without the Menu's managers, and AchievementsTest still adds its step.
		game = Game.At("Tests");
		Assert.Contains("<Progress>1</Progress>", game.File("achievements.xml"));
		// TestUi's click prints only "Clicked", and RunTest leads back to Menu.
		Assert.Equal("Clicked\n", game.Printed("click TestUi"));
		game.Run("click RunTest");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}
}
