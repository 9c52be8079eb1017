/*
 * Moves a 2D object each physics step from cross-platform input axes and collects objects tagged
 * "Crystal" on trigger contact. Collecting a crystal increments the shared SaveData counter,
 * spawns a pickup effect loaded from Resources, removes the crystal, and plays a bonus sound if a
 * SoundManager exists.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CharController : MonoBehaviour
{
    public int speed;
    private float h, v;
    Rigidbody2D rb2D;
    // Use this for initialization
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        h = CrossPlatformInputManager.GetAxis("Horizontal");
        v = CrossPlatformInputManager.GetAxis("Vertical");
        if (h != 0 || v != 0)
        {
            Vector2 pos = transform.position;
            // Displacement is axis value times step length times speed; for example h = 1,
            // fixedDeltaTime 0.02 and speed 5 move 0.1 units per step.
            pos.x += h * Time.fixedDeltaTime * speed;
            pos.y += v * Time.fixedDeltaTime * speed;
            transform.position = pos;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Crystal"))
        {
            SaveData.Crystals++;
            GameObject p = Resources.Load("FX/pick_up") as GameObject;
            GameObject fx = Instantiate(p, other.transform.position, Quaternion.identity) as GameObject;
            Destroy(other.gameObject);
            // The spawned effect is removed after two seconds.
            Destroy(fx, 2f);
            if (SoundManager.Instance)
            {
                SoundManager.Instance.PlaySound(SoundManager.SoundName.Bonus);
            }

        }
    }
}
