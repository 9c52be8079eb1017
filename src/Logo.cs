/*
 * Hie deactivates this logo object whenever it is called.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public void Hie()
	{
		gameObject.SetActive(false);
	}

}
