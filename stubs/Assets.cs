// Stand-in for the Unity engine's saved data and assets (UnityEngine): PlayerPrefs kept in a file under
// persistentDataPath, and Resources.Load, which reads text assets from the copied Resources folder and
// gives art that the project lacks as a blank placeholder named after the asset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
							prefs[line[0]] = line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)int.Parse(line[2]);
				}
				return prefs;
			}
		}

		// A null key is kept like the empty key.
		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue(key ?? "", out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return Prefs.TryGetValue(key ?? "", out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value) { Prefs[key ?? ""] = value; }
		public static void SetFloat(string key, float value) { Prefs[key ?? ""] = value; }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + (p.Value is float ?
				"\tf\t" + ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : "\ti\t" + p.Value)));
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>Untyped loads of art give a Texture2D, or a prefab under FX/, where the project keeps its effects.</summary>
		static Object Load(string path, Type type)
		{
			Object asset;
			if (loaded.TryGetValue(path + type, out asset))
				return asset;
			var file = new[] { ".xml", ".json", ".txt" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
			if (file != null)
				asset = new TextAsset(File.ReadAllText(file));
			else if (type == typeof(TextAsset))
				return null;
			else if (type == typeof(GameObject) || type == null && path.StartsWith("FX/"))
				asset = Engine.Asset("");
			else
				asset = (Object)Activator.CreateInstance(type ?? typeof(Texture2D));
			asset.name = Path.GetFileName(path);
			return loaded[path + type] = asset;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}
}
