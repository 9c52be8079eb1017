/*
 * Lets a shop entry report its clicks to ShopManager and show or hide its selection highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemUI : MonoBehaviour 
{
	public ShopItem shopItem;

	private Button buttonClick;
	private Image imageSelect;

	private void Awake()
	{
		buttonClick = GetComponent<Button>();
		buttonClick.onClick.AddListener(OnClick);

		// GetComponentInChildren checks this object before its children, so an Image on this
		// object would be picked first.
		imageSelect = GetComponentInChildren<Image>();
		imageSelect.enabled = false;
	}

	public void OnClick()
	{
		ShopManager.Instance.SetActive(gameObject);
	}

	public void Unselect()
	{
		imageSelect.enabled = false;
	}

	public void Select()
	{
		imageSelect.enabled = true;
	}
}
