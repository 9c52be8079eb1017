// The engine's host part: starts a run at the Menu scene (or the scene its one argument names), builds scenes through Scenes, steps frames of
// the engine stand-in and runs typed commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Host
{
	static void Main(string[] args)
	{
		var host = new Host(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
			host.Run(line);
		// The engine saves the prefs when the app quits.
		PlayerPrefs.Save();
	}

	public Host(string scene = "Menu")
	{
		Engine.Reset();
		Engine.Layers[8] = "Player";
		Engine.BuildList.Add("Menu");
		for (int act = 1; act <= 3; act++)
			for (int level = 1; level <= 5; level++)
				Engine.BuildList.Add("LVL_" + act + "_" + level);
		Engine.BuildList.Add("Tests");
		Engine.BuildScene = Scenes.Build;
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene " + scene.name + " loaded");
		SceneManager.LoadScene(scene);
		Frames(2);
	}

	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		Console.WriteLine("> " + string.Join(" ", words));
		Engine.Catch(() =>
		{
			try
			{
				Command(words);
			}
			catch (KeyNotFoundException e)
			{
				Console.WriteLine(e.Message);
			}
		});
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "load":
				SceneManager.LoadScene(words[1]);
				break;
			case "click":
				var button = Find(words[1]).GetComponent<Button>();
				if (button && button.interactable && button.gameObject.activeInHierarchy)
					button.onClick.Invoke();
				else
					Console.WriteLine(words[1] + " can't be clicked");
				break;
			case "slide":
				Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "axis":
				CrossPlatformInputManager.SetAxis(words[1], Number(words[2]));
				break;
			case "enter":
			case "exit":
				Touch(words, words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", other => other.GetComponent<Collider2D>());
				break;
			case "hit":
				Touch(words, "OnCollisionEnter2D", other => new Collision2D(other.GetComponent<Collider2D>()));
				break;
			case "wait":
				Frames((int)Math.Round(Number(words[1]) * 60));
				return;
			case "pause":
			case "resume":
				foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy).ToArray())
					go.SendMessage("OnApplicationPause", words[0] == "pause");
				break;
			case "net":
				Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				return;
			case "ad":
				Advertisement.NextResult = Enum.Parse<ShowResult>(words[1], true);
				return;
			case "show":
				Show(Find(words[1]), "");
				return;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				return;
		}
		Frames(2);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>By name; NAME#n is the n-th object of that name.</summary>
	static GameObject Find(string name)
	{
		var parts = name.Split('#');
		var found = Engine.Objects.Where(o => o.name == parts[0]).ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0);
		if (found == null)
			throw new KeyNotFoundException("No object " + name);
		return found;
	}

	/// <summary>Each of the two objects gets the message with the other's part.</summary>
	static void Touch(string[] words, string message, Func<GameObject, object> part)
	{
		GameObject a = Find(words[1]), b = Find(words[2]);
		a.SendMessage(message, part(b));
		b.SendMessage(message, part(a));
	}

	static void Show(GameObject go, string indent)
	{
		var t = go.transform;
		var line = indent + go.name + ": " + (go.activeSelf ? "active" : "inactive") +
			" pos=(" + F(t.position.x) + ", " + F(t.position.y) + ") rot=" + F(t.eulerAngles.z);
		var text = go.GetComponent<Text>();
		if (text)
			line += " text=\"" + text.text + "\"";
		var image = go.GetComponent<Image>();
		if (image)
			line += " sprite=" + Name(image.sprite) + " color=(" + F(image.color.r) + ", " + F(image.color.g) + ", " + F(image.color.b) + ")" + (image.enabled ? "" : " hidden");
		var raw = go.GetComponent<RawImage>();
		if (raw)
			line += " texture=" + Name(raw.texture);
		var renderer = go.GetComponent<Renderer>();
		if (renderer)
			line += (renderer is SpriteRenderer s ? " sprite=" + Name(s.sprite) : "") +
				string.Concat(renderer.material.Floats.Select(f => " " + f.Key + "=" + F(f.Value)));
		var selectable = go.GetComponent<Selectable>();
		if (selectable)
			line += " interactable=" + (selectable.interactable ? "yes" : "no") + (selectable is Slider slider ? " value=" + F(slider.value) : "");
		var audio = go.GetComponent<AudioSource>();
		if (audio)
			line += " audio=" + Name(audio.clip) + ":" + (audio.isPlaying ? "playing" : audio.Paused ? "paused" : "stopped") + " volume=" + F(audio.volume);
		var animator = go.GetComponent<Animator>();
		if (animator)
			line += " triggers=" + string.Join(",", animator.Triggers);
		string drawn;
		if (GUI.Drawn.TryGetValue(go, out drawn))
			line += " gui=\"" + drawn + "\"";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i).gameObject, indent + "  ");
	}

	static string F(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

	static string Name(UnityEngine.Object asset) { return asset ? asset.name : "none"; }
}
