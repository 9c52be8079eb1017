using UnityEngine;

public class Test : MonoBehaviour
{
    public int level;
    // Use this for initialization
    void Start()
    {
        // Loads the scene at build index `level` as soon as this object starts.
        Application.LoadLevel(level);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
