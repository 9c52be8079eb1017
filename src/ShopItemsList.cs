/*
 * Stores shop items in a list that is serialized to a shop XML file under the persistent data
 * path. LoadAll copies a bundled backup there when the file is missing, then deserializes it and
 * adopts the loaded list. SaveAll overwrites the file with the current list.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

[System.Serializable]
[XmlRoot("ShopItemsList")]
public class ShopItemsList
{
	/// <summary>
	/// Private, and so left out of the XML.
	/// </summary>
	ResourceManager resources = null;
	
	public ShopItemsList()
	{
		shopItems = new List<ShopItem>();
		
		resources = ResourceManager.Instance;
	}
	
	[XmlArray("ShopItems")]
	[XmlArrayItem(typeof(ShopItem), ElementName = "ShopItem")]
	public List<ShopItem> shopItems;
	
	public void Add(ShopItem item)
	{
		shopItems.Add(item);
	}
	
	public void Remove(ShopItem item)
	{
		shopItems.Remove(item);
	}
	
	public void ReplaceAtIndex(int index, ShopItem item)
	{
		// Unlike the achievements list, this does not save; call SaveAll or Reload to persist the
		// change.
		shopItems[index] = item;
	}
	
	public int Count
	{
		get
		{
			return shopItems.Count;
		}
	}
	
	public void LoadAll()
	{
		if(!resources.Exists(ResourceFiles.Shop))
		{
			var io = Resources.Load("shop_backup") as TextAsset;
			System.IO.File.WriteAllText(resources.GetPath(ResourceFiles.Shop), io.text);
		}
		
		var path = resources.GetPath(ResourceFiles.Shop);
		
		Debug.Log(path);
		FileStream stream = new FileStream(path, FileMode.Open);
		XmlSerializer serializer = new XmlSerializer(typeof(ShopItemsList));
		
		var result = serializer.Deserialize(stream) as ShopItemsList;
		shopItems = result.shopItems;
		
		stream.Close();
	}
	
	public void SaveAll()
	{
		var path = resources.GetPath(ResourceFiles.Shop);
		
		FileStream stream = new FileStream(path, FileMode.Create);
		XmlSerializer serializer = new XmlSerializer(typeof(ShopItemsList));
		serializer.Serialize(stream, this);
		stream.Close();
	}
	
	public ShopItem[] Items
	{
		get
		{
			return shopItems.ToArray();
		}
	}

	public void Reload()
	{
		// Writes the current items and then reads them back, so memory matches what was saved.
		SaveAll();
		shopItems.Clear();
		LoadAll();
	}
}
