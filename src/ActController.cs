/*
 * Switches between an act selection panel and three act views by toggling their active state.
 */
using UnityEngine;

public class ActController : MonoBehaviour
{
	public GameObject actPanel;
	public GameObject act1;
	public GameObject act2;
	public GameObject act3;

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	public void ToActPanel()
	{
		actPanel.SetActive(true);
		act1.SetActive(false);
		act2.SetActive(false);
		act3.SetActive(false);
	}

	public void ToAct1()
	{
		// Only the chosen act is enabled here, and ToActPanel is what hides all three.
		actPanel.SetActive(false);
		act1.SetActive(true);
	}

	public void ToAct2()
	{
		actPanel.SetActive(false);
		act2.SetActive(true);
	}

	public void ToAct3()
	{
		actPanel.SetActive(false);
		act3.SetActive(true);
	}
}
