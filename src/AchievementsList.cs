/*
 * Holds achievements in a list that XmlSerializer reads from and writes to one file under the
 * persistent data path. LoadAll copies a bundled backup text asset there when the file is missing,
 * then deserializes it and adopts the loaded list. SaveAll rewrites the whole file. Add and Remove
 * change only memory, while ReplaceAtIndex also saves.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

[System.Serializable]
[XmlRoot("AchievementsList")]
public class AchievementsList
{
	/// <summary>
	/// Private, so XmlSerializer skips it and only the achievements list appears in the XML.
	/// </summary>
	ResourceManager resources = null;
	
	public AchievementsList()
	{
		achievements = new List<Achievement>();

		resources = ResourceManager.Instance;
	}

	[XmlArray("Achievements")]
	[XmlArrayItem(typeof(Achievement), ElementName = "Achievement")]
	public List<Achievement> achievements;

	public void Add(Achievement item)
	{
		achievements.Add(item);
	}

	public void Remove(Achievement item)
	{
		achievements.Remove(item);
	}

	public void ReplaceAtIndex(int index, Achievement item)
	{
		Debug.Log(index);
		achievements[index] = item;
		SaveAll();
	}

	public int Count
	{
		get
		{
			return achievements.Count;
		}
	}

	public Achievement[] Items
	{
		get
		{
			// Builds a new array on each call, so resizing the result does not change the stored
			// list.
			return achievements.ToArray();
		}
	}

	public void LoadAll()
	{
		if(!resources.Exists(ResourceFiles.Achievements))
		{
			var io = Resources.Load("achievements_backup") as TextAsset;
			System.IO.File.WriteAllText(resources.GetPath(ResourceFiles.Achievements), io.text);
		}

		var path = resources.GetPath(ResourceFiles.Achievements);
		
		FileStream stream = new FileStream(path, FileMode.Open);
		XmlSerializer serializer = new XmlSerializer(typeof(AchievementsList));
		
		var result = serializer.Deserialize(stream) as AchievementsList;
		// The deserializer builds a separate instance, and only its list is kept.
		achievements = result.achievements;
		
		stream.Close();

		Debug.Log(path);
	}
	
	public void SaveAll()
	{
		var path = resources.GetPath(ResourceFiles.Achievements);
		
		FileStream stream = new FileStream(path, FileMode.Create);
		XmlSerializer serializer = new XmlSerializer(typeof(AchievementsList));
		serializer.Serialize(stream, this);
		stream.Close();
	}
}
