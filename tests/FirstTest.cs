using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FirstTest
{
	[Fact]
	public void AchievementsAreSeededFromTheBackupAndACompletedOneIsSaved()
	{
		var data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		Engine.Reset();
		var list = new AchievementsList();
		list.LoadAll();
		Assert.Equal(3, list.Count);
		var first = list.Items[0];
		first.Progress = first.MaxProgress;
		first.IsCompleted = true;
		list.ReplaceAtIndex(0, first);
		Assert.Contains("<IsCompleted>true</IsCompleted>", File.ReadAllText(Path.Combine(data, "achievements.xml")));
	}
}
