using UnityEngine;

public class CheckSoundOnOff : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	    // A missing "SoundOn" key reads as 0, so sound starts muted until the key is set.
	    if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
            AudioListener.volume = 0;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
