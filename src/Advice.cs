/*
 * Hides its own object when its button is tapped; GameMenu shows it again on resume.
 */
using UnityEngine;
using UnityEngine.UI;

public class Advice : MonoBehaviour {

    Button btn;

	// Use this for initialization
	void Start () {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(Tap);
	
	}
    private void Tap()
    {
        gameObject.SetActive(false);
    }	
}
