using UnityEngine;

public class DeletePlayerPrefs : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Wipes all saved progress each time this object starts.
        ZPlayerPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
}
