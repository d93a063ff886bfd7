using UnityEngine;

/// <summary>
/// Keeps this object active while the saved orb count is below threshhold, and hides it otherwise.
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
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
