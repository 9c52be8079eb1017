/*
 * Lazily loads a single profile from an XML file under the persistent data path, first copying a
 * bundled backup there if the file is missing. The public properties form the XML, and their
 * setters assign only until that first load finishes. After that, changes go through AddCoin,
 * HealthUp and the other methods, each of which saves the whole profile right away.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[System.Serializable]
public class Profile
{
	private static Profile instance;

	public static Profile Instance
	{
		get
		{
			if (instance == null)
			{
				var resources = ResourceManager.Instance;

				if (!resources.Exists(ResourceFiles.Profile))
				{
					var io = Resources.Load("profile_backup") as TextAsset;
					System.IO.File.WriteAllText(resources.GetPath(ResourceFiles.Profile), io.text);
				}

				var path = resources.GetPath(ResourceFiles.Profile);

				FileStream stream = new FileStream(path, FileMode.Open);
				XmlSerializer serializer = new XmlSerializer(typeof(Profile));

				instance = serializer.Deserialize(stream) as Profile;
				// Set only after Deserialize returns, so the setter calls made by the deserializer
				// still assign. From here on every setter only logs an error.
				isSerialized = true;

				stream.Close();
			}

			return instance;
		}
	}

	private static bool isSerialized = false;

	ResourceManager resources;

	private Profile()
	{
		resources = ResourceManager.Instance;
	}

	int level;
	int coins;
	int crystals;
	int healthLevel;
	int visionLevel;
	int speedLevel;

	/// <summary>
	/// Private, so it is not written to or read from the XML; it holds only what SetSkin set during
	/// this session.
	/// </summary>
	ShopItem activeItem;

	public int Level
	{
		get
		{
			return level;
		}
		set
		{
			if (isSerialized == false)
			{
				level = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public int Coins
	{
		get
		{
			return coins;
		}
		set
		{
			if (isSerialized == false)
			{
				coins = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public int Crystals
	{
		get
		{
			return crystals;
		}
		set
		{
			if (isSerialized == false)
			{
				crystals = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public int Health
	{
		get
		{
			return healthLevel;
		}
		set
		{
			if (isSerialized == false)
			{
				healthLevel = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public int Vision
	{
		get
		{
			return visionLevel;
		}
		set
		{
			if (isSerialized == false)
			{
				visionLevel = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public int Speed
	{
		get
		{
			return speedLevel;
		}
		set
		{
			if (isSerialized == false)
			{
				speedLevel = value;
			}
			else
			{
				Debug.LogError("Setter not available in this mode");
			}
		}
	}

	public void AddCoin()
	{
		coins++;
		
		Save();
	}

	public void AddCrystal()
	{
		crystals++;
		
		Save();
	}

	public void BuyCharacter(int cost)
	{
		crystals -= cost;
		
		Save();
	}

	public void HealthUp()
	{
		if(coins > 0)
		{
			// Caps health at 5: a level of 4 rises to 5, and at 5 the upgrade is refused. Each
			// accepted upgrade also raises level and spends one coin.
			if(healthLevel <= 4)
			{
				healthLevel++;
				level++;
				coins--;
				Save();
			}
			else
			{
				Debug.LogError("Skill Level is max");
			}
		}
		else
		{
			Debug.LogWarning("Not enough level points");
		}
	}

	public void VisionUp()
	{
		// Unlike HealthUp, this checks no upper limit.
		if(coins > 0)
		{
			visionLevel++;
			level++;
			coins--;
			Save();
		}
		else
		{
			Debug.LogWarning("Not enough level points");
		}
	}

	public void SpeedUp()
	{
		if(coins > 0)
		{
			speedLevel++;
			level++;
			coins--;
			Save();
		}
		else
		{
			Debug.LogWarning("Not enough level points");
		}
	}
	
	public void Save()
	{
		var path = resources.GetPath(ResourceFiles.Profile);
		Debug.Log(path);
		
		FileStream stream = new FileStream(path, FileMode.Create);
		XmlSerializer serializer = new XmlSerializer(typeof(Profile));
		serializer.Serialize(stream, this);
		stream.Close();
	}

	public void SetSkin(ShopItem item)
	{
		activeItem = item;
	}

	public Texture2D GetCharacterTexture()
	{
		// Needs SetSkin to have been called earlier in this session.
		return activeItem.GetTexture();
	}
}
