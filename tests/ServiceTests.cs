/*
 * Exercises the game's service layer through a Game harness: text commands such as clicks, scene
 * loads and ad outcomes are run, then printed output, recorded AppMetrica events, saved profile
 * XML and logged errors are checked. Most tests build a fresh Game first and then read shared
 * singletons such as AppMetrica.Instance and Profile.Instance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void RewardedVideoReportsAsItEnds()
	{
		var game = new Game("click CharacterButton");
		Assert.Equal("1234567", Advertisement.GameId);
		var finished = game.Printed("click WatchVideo");
		Assert.Contains("AppMetrica: RewardRequested", finished);
		Assert.Contains("AppMetrica: RewardedVideoFinishedCallback", finished);
		Assert.Contains("AppMetrica: RewardShown", finished);
		// After this command the next video lacks the finished callback but still reports
		// RewardShown.
		game.Run("ad skipped");
		var skipped = game.Printed("click WatchVideo");
		Assert.DoesNotContain("RewardedVideoFinishedCallback", skipped);
		Assert.Contains("AppMetrica: RewardShown", skipped);
		// A failed ad is logged by Ads and reports no RewardShown.
		game.Run("ad failed");
		var failed = game.Printed("click WatchVideo");
		Assert.Contains("Ads: rewardedVideo Failed", failed);
		Assert.DoesNotContain("RewardShown", failed);
	}

	[Fact]
	public void OneAnalyticManagerReportsTheSceneTheSessionAndItsCalls()
	{
		new Game("load LVL_1_1", "load Menu", "pause");
		var events = AppMetrica.Instance.Events;
		Assert.Single(events, "Main scene loaded");
		Assert.Single(Engine.Objects, o => o.name == "AnalyticManager");
		// The pattern accepts only the "0" or "1-9" bucket labels, so the session must end within
		// nine seconds.
		Assert.Matches("Session time \\{Time: (0|1-9)\\}", events.Last());
		// Assertion at 41 pins source 2 to "Stats panel" and 7 to "Menu".
		AnalyticManager.Instance.CasesPanelOpened(2);
		AnalyticManager.Instance.CasesPanelOpened(7);
		AnalyticManager.Instance.OnFinish(1);
		AnalyticManager.Instance.VkClick();
		Assert.Equal(new[] { "Cases panel opened {Source type: Stats panel}", "Cases panel opened {Source type: Menu}", "Finish {Place: 1}", "VkClick" }, events.Skip(events.Count - 4));
	}

	[Fact]
	public void SessionTimeFallsInItsBucket()
	{
		new Game();
		// Each value lands in its bucket: 0→"0", 9→"1-9", 10→"10-29", 60→"30-59", 61→"1m-5m",
		// 301→"5m-10m", 1800→"10m-30m", 1801→">30m", so bucket upper bounds are inclusive.
		foreach (var seconds in new[] { 0f, 9f, 10f, 60f, 61f, 301f, 1800f, 1801f })
			Game.Find("AnalyticManager").SendMessage("ReportSessionTime", seconds);
		var buckets = new[] { "0", "1-9", "10-29", "30-59", "1m-5m", "5m-10m", "10m-30m", ">30m" };
		// Skip(1) drops the event recorded before the loop.
		Assert.Equal(buckets.Select(b => "Session time {Time: " + b + "}"), AppMetrica.Instance.Events.Skip(1));
	}

	[Fact]
	public void ProfileIsSeededSavedAndUpgradedWithCoins()
	{
		var game = new Game();
		game.Printed("load Tests");
		Assert.Contains("<Coins>3</Coins>", game.File("profile.xml"));
		var profile = Profile.Instance;
		// Direct assignment is rejected and only logs an error.
		profile.Coins = 100;
		Assert.Contains("Error: Setter not available in this mode", game.Output);
		profile.AddCoin();
		profile.AddCoin();
		profile.AddCrystal();
		for (int i = 0; i < 5; i++)
			profile.HealthUp();
		Assert.Contains("Error: Skill Level is max", game.Output);
		profile.VisionUp();
		profile.SpeedUp();
		Assert.Contains("Warning: Not enough level points", game.Output);
		var saved = game.File("profile.xml");
		// Health stops at 5 and Speed stays 1 once level points run out.
		foreach (var value in new[] { "<Coins>0</Coins>", "<Crystals>1</Crystals>", "<Health>5</Health>", "<Vision>2</Vision>", "<Speed>1</Speed>", "<Level>6</Level>" })
			Assert.Contains(value, saved);
		profile.BuyCharacter(1);
		Assert.Contains("<Crystals>0</Crystals>", game.File("profile.xml"));
	}

	[Fact]
	public void UnknownResourceFileHasNoPath()
	{
		var game = new Game();
		// None has no path, so lookup logs an error and throws.
		Assert.Throws<ArgumentNullException>(() => ResourceManager.Instance.GetPath(ResourceFiles.None));
		Assert.Contains("Error: Unknown record in ResourcesFiles", game.Output);
	}

	[Fact]
	public void AppMetricaHelpersKeepTheTrackingIdAndMakeALocation()
	{
		var info = new YandexAppMetricaPreloadInfo("tracking-1");
		Assert.Equal("tracking-1", info.TrackingId);
		Assert.Empty(info.AdditionalInfo);
		var location = new Coordinates { Latitude = 55.75, Longitude = 37.62 }.ToLocation();
		Assert.Equal("android.location.Location", location.ClassName);
		// Latitude must be set before longitude.
		Assert.Equal(new[] { ("setLatitude", 55.75), ("setLongitude", 37.62) }, location.Calls.Select(c => (c.method, (double)c.args[0])));
	}
}
