/*
 * Shows the fail panel when a collider named exactly "Player" hits it.
 */
using UnityEngine;

public class Loose : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.name == "Player")
        {
            GameMenu.Instance.YouFail();
        }

    }
}
