/*
 * Stops the linked tweener when a collider named "Player" enters; logs every name.
 */
using UnityEngine;

public class Win : MonoBehaviour {
    public LevelTweener tweener;
    // Use this for initialization
    void Start () {
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log(coll.name);
        if (coll.name == "Player")
            tweener.Stop();
    }
}
