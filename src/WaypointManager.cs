/*
 * Moves its object through the waypoints at the Enemy speed read in Start. It loops when round is
 * set and otherwise goes back and forth.
 */
using UnityEngine;

public class WaypointManager : MonoBehaviour
{
	public bool round;
	public float distanceToWD;
	public GameObject[] waypoints;

	bool reverseWay;

	private float currentDistance;
	private float currentSpeed;
	private int currentWP;

	private Enemy enemyLink;

	void Awake()
	{
		enemyLink = GetComponent<Enemy>();
	}

	void Start ()
	{
		reverseWay = false;
		currentWP = 0;
		// Read only once here, so later changes to the Enemy speed are not picked up.
		currentSpeed = enemyLink.speed;
	}

    void Update ()
    {
		currentDistance = Vector2.Distance(transform.position, waypoints[currentWP].transform.position);

		// These are two separate checks, so when GoToWay switches to reverse, GoToWayReverse runs
		// in the same frame with the distance already measured.
		if (reverseWay == false)
			GoToWay();
		if (reverseWay == true)
			GoToWayReverse();
    }

	void GoToWay()
	{
		if (currentWP <= (waypoints.Length - 1))
		{
			if (currentDistance >= distanceToWD)
			{
				transform.position = Vector2.MoveTowards(transform.position, waypoints[currentWP].transform.position, currentSpeed * Time.deltaTime);
			}
			else currentWP++;
		}

		// With 3 waypoints and round unset, the targets go 0, 1, 2, 1, 0, 1, 2 and so on.
		if (round == false && currentWP > (waypoints.Length - 1))
		{
			reverseWay = true;
			currentWP = waypoints.Length - 1;
		}
		if (round == true && currentWP > (waypoints.Length - 1))
			currentWP = 0;
	}

	void GoToWayReverse()
	{
		if (currentWP >= 0)
		{
			if (currentDistance >= distanceToWD)
				transform.position = Vector2.MoveTowards(transform.position, waypoints[currentWP].transform.position, currentSpeed * Time.deltaTime);
			else currentWP--;
		}

		if (currentWP <= 0)
			reverseWay = false;
	}
}
