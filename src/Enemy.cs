/*
 * Calls TakeDamage on the first PlayerAbility found at Awake whenever something on the Player
 * layer collides with this enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    public float speed;
    private PlayerAbility playerAbilityLink;
    void Awake()
    {
        playerAbilityLink = FindObjectOfType<PlayerAbility>();
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            playerAbilityLink.TakeDamage();
        }
    }
}
