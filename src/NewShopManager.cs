/*
 * Drives the skin shop screen. Awake parses the heads JSON for ItemData, and Item tiles register
 * themselves in items. SelectItem highlights one tile, shows its icon, name and description, and
 * swaps the Buy and Dress buttons by ownership. BuyItem pays crystals and writes "Item_<ID>";
 * Dress saves the choice through Main.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class NewShopManager : MonoBehaviour
{
    public static NewShopManager Instance;
    public Image selectedItemIcon;
    public Text crystalCountTxt;
    public Text itemNameTxt;
    public Text itemDescriptionTxt;

    int currentID;
    public GameObject buyBtn;
    public GameObject dressBtn;
    JsonData data;
    string jsonString;
    public TextAsset jsonHeads;
    public List<Item> items = new List<Item>();
    public List<Item> lil = new List<Item>();
	
    int price = 5; /// цена на купон
    
	void Awake ()
	{
		Instance = this;
        
		jsonString = jsonHeads.text;
        // This must run before any GetData call, which is why it is in Awake rather than Start.
        ItemData.jsonData = JsonMapper.ToObject(jsonString);
    }

	void Start ()
    {
        crystalCountTxt.text = "X " + SaveData.Crystals;

        SelectItem(1);

        items = items.OrderBy(Item => Item.ID).ToList();
        
    }

	public void SelectItem(int id)
    {
		// Sorting by ID lets items[id - 1] find a tile, which holds only while the IDs run 1, 2, 3
		// with no gaps.
		items = items.OrderBy (Item => Item.ID).ToList ();

		for (int i = 0; i < items.Count; i++)
        {
            items[i].Deselect();
            items[id - 1].Select();

			selectedItemIcon.sprite = Resources.Load <Sprite> ("Skins/head_"+ id);
            currentID = id;
            
            CheckItemStatus();

            itemNameTxt.text = ItemData.GetData(currentID).itemName;
            itemDescriptionTxt.text = ItemData.GetData(currentID).description;

        }
    }

    public void Dress()
    {
        SaveData.CurrentDress = currentID;
        Main.Instance.RefreshCurrentDressIcon(currentID);
    }

    public void BuyItem()
	{
		
		if (SaveData.Crystals>price)
		{
			ScoresManager.Instance.SubtractCrystals(price);
			// Saving the flag and then rereading it through CheckItemStatus switches the tile and
			// buttons to owned at once.
			PlayerPrefs.SetInt ("Item_" + currentID, 1);
			PlayerPrefs.Save ();
			CheckItemStatus();

            if (AnalyticManager.Instance)
            {
                AnalyticManager.Instance.Masks(currentID);
            }
        }
	}

    void CheckItemStatus()
    {
        if(items[currentID - 1].CheckIfBought())
        {
            buyBtn.SetActive(false);
            dressBtn.SetActive(true);
        }
        else
        {
            buyBtn.SetActive(true);
            dressBtn.SetActive(false);
        }
    }
}
