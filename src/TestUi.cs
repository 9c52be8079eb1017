/*
 * Logs a message whenever Click is invoked, for example by a UI button.
 */
using UnityEngine;

public class TestUi : MonoBehaviour
{
	void Start ()
	{
		
	}

	public void Click()
	{
		Debug.Log("Clicked");
	}
}
