/*
 * Shop tile for one skin. It shows the Resources sprite for its ID, registers itself with
 * NewShopManager at Start and forwards clicks there. Ownership comes from PlayerPrefs "Item_<ID>";
 * unowned tiles are dimmed and show the block overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
	Image img;
	Button btn;
	public GameObject chooseFrame;
	public GameObject block;
	public bool bought;
	public int ID;
	
	void Start ()
	{
		img = GetComponent <Image>();
		btn = GetComponent <Button>();

		btn.onClick.AddListener(SelectItem);
		SetSkin();
		NewShopManager.Instance.items.Add (this);
		CheckIfBought();


	}

	void SetSkin()
	{
		img.sprite = Resources.Load<Sprite>("Skins/head_" + ID);
	}
	void SelectItem()
	{
		NewShopManager.Instance.SelectItem(ID);
	}
	
	public void Select () 
	{
		chooseFrame.SetActive (true);
	}
	public void Deselect()
	{
		chooseFrame.SetActive (false);
	}

	public void Buy()
	{
		// Only hides the overlay; bought and the colour stay as they are until CheckIfBought runs.
		block.SetActive(false);
	}

	public bool CheckIfBought ()
    {
        // Any nonzero value counts as owned; 0 or a missing key dims the image to 30% grey.
        if (PlayerPrefs.GetInt("Item_" + ID) == 0)
        {
           block.SetActive(true);
           img.color = new Color(0.3f,0.3f,0.3f);
		   return false;
        }
        else
        {
            block.SetActive(false);
            bought = true;
            img.color = new Color(1f, 1f, 1f);
			return true;
        }
	}

}
