using UnityEngine;

public class ActManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
}
