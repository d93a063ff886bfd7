using UnityEngine;

public class ExitApplication : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Application.Quit has no effect in the Editor.
            Application.Quit();
        }
    }
}
