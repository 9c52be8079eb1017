/*
 * Maps each ResourceFiles value to a fixed XML file name inside Application.persistentDataPath,
 * through one lazily created instance.
 */
using UnityEngine;
using System.IO;

public enum ResourceFiles
{
	None,
	Achievements,
	Profile,
    Shop
}

public sealed class ResourceManager
{
	private static ResourceManager instance;

	public static ResourceManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ResourceManager();
			}
			return instance;
		}
	}

	private ResourceManager()
	{

	}

	public bool Exists(ResourceFiles file)
	{
		return File.Exists(GetPath(file));
	}

	public string GetPath(ResourceFiles file)
	{
		// Example: Profile gives persistentDataPath joined with profile.xml.
		return Path.Combine(Application.persistentDataPath, GetName(file));
	}

	private string GetName(ResourceFiles file)
	{
		switch(file)
		{
			case ResourceFiles.Achievements: return "achievements.xml";
			case ResourceFiles.Profile: return "profile.xml";
            case ResourceFiles.Shop: return "shop.xml";
			// None, or any value not listed above, logs an error and returns null.
			default:
			{
				Debug.LogError("Unknown record in ResourcesFiles");
				return null;
			}
		}
	}
}
