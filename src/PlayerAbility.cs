/*
 * Tracks hit points and sets the head sprite from the current dress. When hit points run out it
 * spawns an effect, destroys the player and reports the failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAbility : MonoBehaviour
{
	public GameObject particleBoom;

	public float maxHP;
	public float currentHP;
	SpriteRenderer head;

	void Start ()
	{
		currentHP = maxHP;
		head = GetComponent<SpriteRenderer>();
		SetHead();
	}

	void SetHead()
	{
		head.sprite = Resources.Load<Sprite>("Skins/head_" + SaveData.CurrentDress);
	}

	public void TakeDamage()
	{
		// Each hit costs one point, so with maxHP 3 the third call destroys the player.
		currentHP--;

		if (currentHP <= 0)
		{
			CubeBoom();
		}
	}

	void CubeBoom()
	{
		GameObject effect = (GameObject) Instantiate(particleBoom, transform.position, transform.rotation);

		Destroy(gameObject);

		GameMenu.Instance.YouFail();
	}
}
