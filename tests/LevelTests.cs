/*
 * Plays level scenes through the Game helper and checks how the player, pickups, walls, enemies,
 * guards, lasers, the goal and the level menu behave. It does this with typed commands and by
 * reading objects, positions and saved values. Each test starts a fresh Game, which opens Menu by
 * default, and most then load LVL_1_1. Values such as PlayerPrefs entries or SaveData fields are
 * set after the Game is made but before the level loads, so the level sees them. Positions are
 * read straight from the engine's objects, and ranges give small tolerances.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PlayerMovesByTheHeldAxisUnlessPaused()
	{
		// A held Horizontal axis of 1 and Vertical of -0.5 for one second are expected to move the
		// player by about 4 and -2. That is 4 units a second for each unit of axis.
		var game = new Game("load LVL_1_1", "axis Horizontal 1", "axis Vertical -0.5");
		var start = Game.Position("Player");
		game.Run("wait 1");
		var moved = Game.Position("Player");
		Assert.InRange(moved.x - start.x, 3.9f, 4.1f);
		Assert.InRange(moved.y - start.y, -2.05f, -1.95f);
		// While paused, another second must leave x exactly unchanged, so equality is checked
		// rather than a range.
		game.Run("click PauseButton", "wait 1");
		Assert.Equal(moved.x, Game.Position("Player").x);
	}

	[Fact]
	public void CrystalsAreCollectedWithAnEffectAndASound()
	{
		// One crystal entered makes SaveData.Crystals 1. The crystal object is gone, and a
		// pick_up(Clone) is expected active at (2, 0).
		var game = new Game("load LVL_1_1", "enter Crystal Player");
		Assert.Equal(1, SaveData.Crystals);
		// Show prints exactly "No object" and the name, then a newline, for an object that does
		// not exist.
		Assert.Equal("No object Crystal\n", game.Show("Crystal"));
		Assert.StartsWith("pick_up(Clone): active pos=(2, 0)", game.Show("pick_up(Clone)"));
		Assert.Contains("audio=Bonus:playing", game.Show("BonusSound"));
		// After two seconds the pick-up effect is expected gone, and the bonus crystal plays its
		// sound on the object named Bonus.
		game.Run("wait 2", "enter BonusCrystal Player");
		Assert.StartsWith("No object", game.Show("pick_up(Clone)"));
		Assert.StartsWith("No object", game.Show("BonusCrystal"));
		Assert.Contains("audio=Bonus:playing", game.Show("Bonus"));
	}

	[Fact]
	public void HiddenWallsShowWhenHitAndFadeBackWhileSpikesKeepTheirsAndFail()
	{
		var game = new Game("load LVL_1_1");
		// The hidden wall starts at _Opacity 0 and a hit raises it to 1. Three seconds later it is
		// back at 0, while the spike wall keeps 1 and its hit opens FailPanel.
		Assert.Contains("_Opacity=0\n", game.Show("Wall"));
		game.Run("hit Wall Player", "hit SpikeWall Player");
		Assert.Contains("_Opacity=1\n", game.Show("Wall"));
		// The bump sound is one of Bamp1 to Bamp4, so a pattern is matched instead of one name.
		Assert.Matches("audio=Bamp[1-4]:playing", game.Show("AudioManager"));
		Assert.StartsWith("FailPanel: active", game.Show("FailPanel"));
		game.Run("wait 3");
		Assert.Contains("_Opacity=0\n", game.Show("Wall"));
		Assert.Contains("_Opacity=1\n", game.Show("SpikeWall"));
	}

	[Fact]
	public void EnemiesCostHitPointsAndTheLastOneEndsThePlayer()
	{
		var game = new Game();
		// CurrentDress is set before the level loads, so the player shows head_2. Two enemy hits
		// leave the player in place with FailPanel closed. The third removes the player, spawns
		// Boom(Clone) and opens FailPanel.
		SaveData.CurrentDress = 2;
		game.Run("load LVL_1_1", "hit Enemy Player", "hit Enemy Player");
		Assert.Contains("sprite=head_2", game.Show("Player"));
		Assert.StartsWith("FailPanel: inactive", game.Show("FailPanel"));
		game.Run("hit Enemy Player");
		Assert.StartsWith("No object", game.Show("Player"));
		Assert.StartsWith("Boom(Clone): active", game.Show("Boom(Clone)"));
		Assert.StartsWith("FailPanel: active", game.Show("FailPanel"));
	}

	[Fact]
	public void EnemiesPatrolBackAndForthOrRound()
	{
		// Waypoints (5, 0), (5, 4), (9, 4) at 2 units a second: the third is reached after 4 s.
		new Game("load LVL_1_1", "wait 5");
		// Back and forth: the enemy reaches (9, 4) at 4 s and heads back toward (5, 4). One more
		// second at 2 units a second puts it near (7, 4).
		Assert.InRange(Game.Position("Enemy").x, 6.85f, 7.15f);
		Assert.InRange(Game.Position("Enemy").y, 3.95f, 4.05f);
		var game = new Game("load LVL_1_1");
		// Round is set before any frame runs. The expected numbers fit a last leg from (9, 4)
		// straight to (5, 0), 5.66 long. Two units along it give about (9 - 1.41, 4 - 1.41) =
		// (7.59, 2.59).
		Game.Find("Enemy").GetComponent<WaypointManager>().round = true;
		game.Run("wait 5");
		Assert.InRange(Game.Position("Enemy").x, 7.45f, 7.75f);
		Assert.InRange(Game.Position("Enemy").y, 2.45f, 2.75f);
	}

	[Fact]
	public void GuardsFollowThePlayerInsideAndReturnAfter()
	{
		// Entering the Guard trigger shows the Prepare trigger on EnergyGuard, clears idle and,
		// after a second, puts it near x = -2. Leaving and waiting two seconds returns it to
		// exactly -4.
		var game = new Game("load LVL_1_1", "enter Guard Player", "wait 1");
		Assert.Contains("triggers=Prepare", game.Show("EnergyGuard"));
		Assert.False(Game.Find("EnergyGuard").GetComponent<EnergyGuard>().idle);
		Assert.InRange(Game.Position("EnergyGuard").x, -2.1f, -1.8f);
		game.Run("exit Guard Player", "wait 2");
		Assert.Equal(-4, Game.Position("EnergyGuard").x);
	}

	[Fact]
	public void LaserBeamFiresAtOnceAndEveryCooldownEachLastingFourSeconds()
	{
		var game = new Game("load LVL_1_1");
		var laser = Game.Find("Laser").transform;
		// One child at once means a beam fires on load. At 3.5 s a second beam exists. At 4.5 s
		// the first, four seconds old, is gone, leaving one.
		Assert.Equal(1, laser.childCount);
		game.Run("wait 3.5");
		Assert.Equal(2, laser.childCount);
		game.Run("wait 1");
		Assert.Equal(1, laser.childCount);
	}

	[Fact]
	public void ReachingTheGoalUnlocksTheNextLevelWhichNextLevelLoads()
	{
		var game = new Game();
		// A level saved as 1 shows as new in the menu and is saved as 2 once loaded. The goal then
		// zeroes the player's speed and saves the next level as 1.
		PlayerPrefs.SetInt("LVL_1_2", 1);
		game.Run("load LVL_1_2");
		Assert.Equal(2, PlayerPrefs.GetInt("LVL_1_2"));
		game.Run("enter Goal Player");
		Assert.Equal(0, Game.Find("Player").GetComponent<CharController>().speed);
		Assert.Equal(1, PlayerPrefs.GetInt("LVL_1_3"));
		Assert.StartsWith("WinPanel: active", game.Show("WinPanel"));
		// Key N loads the level that reaching the goal unlocked.
		game.Run("key N");
		Assert.Equal("LVL_1_3", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FinishingLevelFiveOpensTheNextActAndTheLastLevelShowsTheEnd()
	{
		// Key Q is expected to finish the loaded level. Level 1_4 opens 1_5 but not 2_1. An act's
		// fifth level opens the next act's first. The last level, 3_5, shows both EndPanel and
		// WinPanel.
		var game = new Game("load LVL_1_4", "key Q");
		Assert.Equal(1, PlayerPrefs.GetInt("LVL_1_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("LVL_2_1"));
		game.Run("load LVL_2_5", "key Q");
		Assert.Equal(1, PlayerPrefs.GetInt("LVL_3_1"));
		game.Run("key N");
		Assert.Equal("LVL_3_1", SceneManager.GetActiveScene().name);
		game.Run("load LVL_3_5", "key Q");
		Assert.StartsWith("EndPanel: active", game.Show("EndPanel"));
		Assert.StartsWith("WinPanel: active", game.Show("WinPanel"));
	}

	[Fact]
	public void LevelMenuPausesResumesReplaysAndLeaves()
	{
		// Key Alpha1 gives the 10 crystals the pause menu shows as "X 10". Pausing sets timeScale
		// to 0 and hides Advice until the game resumes.
		var game = new Game("load LVL_1_1", "key Alpha1", "click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.StartsWith("Advice: inactive", game.Show("Advice"));
		Assert.Contains("text=\"X 10\"", game.Show("PauseCrystals"));
		game.Run("click BackToGame");
		Assert.Equal(1, Time.timeScale);
		Assert.StartsWith("Advice: active", game.Show("Advice"));
		game.Run("click Advice");
		Assert.StartsWith("Advice: inactive", game.Show("Advice"));
		game.Run("click PauseButton", "click Replay");
		// Replay reloads the level, so the line logged as the level starts is expected twice: once
		// for the load and once for the replay.
		Assert.Equal(2, Regex.Matches(game.Output, "Level \\{Levels: LVL_1_1\\}").Count);
		game.Run("click PauseButton", "click MainMenu");
		// Leaving for the main menu from a pause must also put timeScale back to 1.
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BonusRunnerMovesLeftUntilThePlayerReachesTheWin()
	{
		var game = new Game("load LVL_1_1");
		// The runner is expected to move left about 3 units a second. Once WinTrigger is entered,
		// its x stays fixed.
		var start = Game.Position("Runner").x;
		game.Run("wait 1");
		Assert.InRange(start - Game.Position("Runner").x, 2.95f, 3.05f);
		game.Run("enter WinTrigger Player");
		var stopped = Game.Position("Runner").x;
		game.Run("wait 1");
		Assert.Equal(stopped, Game.Position("Runner").x);
	}
}
