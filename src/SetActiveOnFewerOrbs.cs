/*
 * Shows or hides this object by chance at start, with higher odds when saved orbs are low.
 */
using UnityEngine;

public class SetActiveOnFewerOrbs : MonoBehaviour
{
    public int maxOrbs;
	// Use this for initialization
	void Start ()
    {
        int orbs = PlayerPrefs.GetInt("Orbs");
        bool setActive = false;

        int zufallsNumber = UnityEngine.Random.Range(0, 100);
        Debug.Log(this.gameObject.name);
        Debug.Log("z: " + zufallsNumber);

        // With maxOrbs 20 the limits are 4 and 10 by integer division: below 4 gives 70%, below 10
        // gives 40% and otherwise 10%, from a roll of 0 to 99.
        if (orbs < maxOrbs/5 && zufallsNumber < 70)
        {
            setActive = true;
            Debug.Log("1");
        }

        else if(orbs < maxOrbs/2 && zufallsNumber < 40)
        {
            setActive = true;
            Debug.Log("2");
        }

        else if(zufallsNumber < 10)
        {
            setActive = true;
            Debug.Log("3");
        }

        if(setActive == true)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
	}
}
