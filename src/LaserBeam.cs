/*
 * Spawns a child laser every maxCD seconds and destroys each one after 4.1 s. Because currentCD
 * starts at maxCD, the first shot fires on the first Update.
 */
using UnityEngine;

public class LaserBeam : MonoBehaviour {
    public GameObject laserPrefab;
    private float currentCD;
    public float maxCD;

	// Use this for initialization
	void Start () {
        currentCD = maxCD;
	}
	
	// Update is called once per frame
	void Update () {
        if (currentCD < maxCD)
        {
            currentCD += Time.deltaTime;
        }
        else
        {
            GameObject laser = Instantiate(laserPrefab, transform.position, transform.rotation) as GameObject;
            laser.transform.SetParent(this.gameObject.transform);
            Destroy(laser, 4.1f);
            currentCD = 0;
        }
	}
}
