/*
 * Slides a Rigidbody2D leftward every frame until Stop is called.
 */
using UnityEngine;

public class LevelTweener : MonoBehaviour
{
    public Rigidbody2D rigid;

    private BoxCollider2D collider;

    public float Velocity = 1.5f;
    private bool tweening = true;
    // Use this for initialization
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
    }
	
    // Update is called once per frame
    void Update()
    {
        // Moves left by 2 × Velocity units per second, so the default 1.5 gives 3 units per
        // second.
        if (tweening)
            rigid.MovePosition(new Vector2(rigid.transform.position.x + 2f * Time.deltaTime * Velocity * -1, rigid.transform.position.y));
    }

    public void Stop()
    {
        tweening = false;
    }
}
