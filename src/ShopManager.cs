using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one ShopItemUI per stored shop item; the clicked one is selected and becomes the profile's skin.
/// </summary>
public class ShopManager : MonoBehaviour
{
	public static ShopManager Instance;

	public GameObject ShopItemPrefab;
	public GameObject ShopItemLayout;

	private ShopItemsList shopItemsList;
	private List<ShopItemUI> itemsUI = new List<ShopItemUI>();

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		shopItemsList = new ShopItemsList();
		shopItemsList.LoadAll();

		foreach (var item in shopItemsList.Items)
		{
			GameObject prefab = GameObject.Instantiate(ShopItemPrefab) as GameObject;
			prefab.transform.parent = ShopItemLayout.transform;
			prefab.transform.localScale = new Vector3(1, 1, 1);
			ShopItemUI itemUI = prefab.GetComponent<ShopItemUI>();
			itemUI.shopItem = item;
			itemsUI.Add(itemUI);
		}
	}

	public void SetActive(GameObject item)
	{
		foreach (var itemUI in itemsUI)
		{
			itemUI.Unselect();
		}

		ShopItemUI selected = item.GetComponent<ShopItemUI>();
		selected.Select();
		Profile.Instance.SetSkin(selected.shopItem);
	}
}
