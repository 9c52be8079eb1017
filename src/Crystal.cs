/*
 * A pickup that plays "Bonus" and destroys itself when a collider whose name contains "Player"
 * enters its trigger.
 */
using UnityEngine;

public class Crystal : MonoBehaviour {
    AudioManager audio;
	// Use this for initialization
	void Start () {
        audio = AudioManager.Instance;

	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name.Contains("Player"))
        {
            audio.Play("Bonus");
            Destroy(gameObject);
        }
    }
}
