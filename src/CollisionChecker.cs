/*
 * Makes a wall flash into view when the player hits it. The parent renderer's shader _Opacity
 * starts at 0, jumps to 1 with a random bump sound, then fades out. Walls with spikes are left
 * unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CollisionChecker : MonoBehaviour
{
    Renderer rend;
    bool isShow;
    public bool hasSpikes;

    void Start()
    {
        rend = GetComponentInParent<Renderer>();
        if (hasSpikes) return;
        // Reading material gives this renderer its own material instance, so the fade leaves other
        // renderers alone.
        rend.material.SetFloat("_Opacity", 0);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            StartCoroutine(ShowWall());
        }
    }

    IEnumerator ShowWall()
    {
        if (hasSpikes)
        {
            yield return null;
        }
        else
        {
            // isShow ignores hits while a flash is still running.
            if (isShow == false)
            {
                isShow = true;
                if (AudioManager.Instance)
                {
                    // Integer Random.Range excludes the upper bound, so clips Bamp1 to Bamp4 play.
                    AudioManager.Instance.Play("Bamp" + Random.Range(1, 5));
                }
                rend.material.SetFloat("_Opacity", 1);
                yield return new WaitForSeconds(2);
                float i = 1;
                // Steps of 0.02 every 0.01 s make about 50 steps, half a second or longer.
                while (i >= 0)
                {
                    rend.material.SetFloat("_Opacity", i);
                    yield return new WaitForSeconds(0.01f);
                    i -= 0.02f;
                }
                isShow = false;
            }
        }
    }

}
