using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, as the engine's scripts do: one run at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh run of the example host with its own saved data, driven by typed commands.</summary>
sealed class Game
{
	readonly StringWriter output = new StringWriter();
	readonly Host host;
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	public Game(params string[] commands) : this("Menu", commands) { }

	Game(string scene, string[] commands)
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Data);
		Console.SetOut(output);
		host = new Host(scene);
		Assert.DoesNotContain("Exception", Output);
		Run(commands);
	}

	/// <summary>A run that starts at the scene, as the start command's argument does.</summary>
	public static Game At(string scene, params string[] commands) { return new Game(scene, commands); }

	public string Output { get { return output.ToString(); } }

	/// <summary>Runs the commands; an exception in the game's code fails the test.</summary>
	public Game Run(params string[] commands)
	{
		foreach (var command in commands)
			Assert.DoesNotContain("Exception", Printed(command));
		return this;
	}

	/// <summary>What the command printed, its echo left out.</summary>
	public string Printed(string command)
	{
		int start = output.GetStringBuilder().Length;
		host.Run(command);
		var printed = output.ToString().Substring(start);
		return printed.Substring(printed.IndexOf('\n') + 1);
	}

	public string Show(string name) { return Printed("show " + name); }

	public static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

	public static Vector3 Position(string name) { return Find(name).transform.position; }

	public string File(string name) { return System.IO.File.ReadAllText(Path.Combine(Data, name)); }
}
