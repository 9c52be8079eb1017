/*
 * Makes the child EnergyGuard chase the Player-tagged object while it is inside this trigger, and
 * return to the guard's own position once it leaves.
 */
using UnityEngine;

public class Guard : MonoBehaviour 
{
    Transform player;
	EnergyGuard energyGuard;

    public bool inside;
	
	void Start () 
	{
		// Expects an EnergyGuard on child 0 and a Player-tagged object to exist at Start.
		energyGuard = transform.GetChild(0).GetComponent<EnergyGuard>();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void Update () 
	{
		if (inside && player)
		{
			energyGuard.MoveTo (player.position);
		}
		if (!inside)
		{
			energyGuard.MoveTo (transform.position);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("Player")) 
		{
			inside = true;
			energyGuard.SetAnimatorTrigger("Prepare");
			energyGuard.idle = false;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.CompareTag ("Player"))
        {
			inside = false;
		}
	}

}
