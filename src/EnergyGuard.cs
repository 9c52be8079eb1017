using UnityEngine;

/// <summary>
/// The guard's energy, the first child of a Guard: moves toward a point at speed units per second.
/// </summary>
public class EnergyGuard : MonoBehaviour
{
	public float speed = 2f;
	public bool idle = true;

	Animator animator;

	void Awake ()
	{
		animator = GetComponent<Animator>();
	}

	public void MoveTo(Vector3 target)
	{
		transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}

	public void SetAnimatorTrigger(string trigger)
	{
		animator.SetTrigger(trigger);
	}
}
