using UnityEngine;

[System.Serializable]
public class ShopItem
{
	public ShopItem(){}

	public int Index{ get; set;}

	public string Name{ get; set;}

	public int Cost{ get; set;}

	public bool IsBuyed{ get; set;}

	public Texture2D GetTexture()
	{
		// Skin files are numbered from 1 while Index starts at 0, so Index 0 loads Skins/head_1.
		return Resources.Load("Skins/head_" + (Index + 1)) as Texture2D;
	}
}
