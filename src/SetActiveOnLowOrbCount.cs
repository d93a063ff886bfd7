using UnityEngine;

/// <summary>
/// Reads the saved orb count at start and compares it with threshhold.
/// </summary>
public class SetActiveOnLowOrbCount : MonoBehaviour
{
    public int threshhold = 10;

	// Use this for initialization
	void Start ()
    {
        int orbs = PlayerPrefs.GetInt("Orbs");
        if(orbs < threshhold)
        {
            
            
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
