/*
 * Displays the saved orb count and animates changes to it one orb at a time. On the first frame
 * Update sets the text and color. After that, when the stored value differs from the shown number
 * and no animation is running, it starts ChangeText, and the changingText flag blocks overlapping
 * runs until a spawn coroutine finishes. Separately, CheckOrbCount polls the count about once a
 * second to enable or disable the start and undo buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LivesText : MonoBehaviour
{
    public Color greenColor;
    public Color yellowColor;
    public Color redColor;
    Text myText;
    public Button startButton;
    public Button undoButton;
    bool changingText = false;
    bool startUp = true;
    //Playerprefs Keys: "Orbs', "OrbTime..."

	// Use this for initialization
	void Start ()
    {
        myText = GetComponent<Text>();
	}

    // Deactivating the object stops the check, so it starts again each time the object is enabled.
    void OnEnable()
    {
        StartCoroutine(CheckOrbCount());
    }
	
	// Update is called once per frame
	void Update ()
    {
        int orbs = PlayerPrefs.GetInt("Orbs");

        if (startUp == true)
        {
            myText.text = orbs.ToString();
            startUp = false;
            // Color bands are 5 or fewer red, 6 to 10 yellow and above 10 green.
            if (orbs <= 5)
            {
                myText.color = redColor;
            }
            else if (orbs <= 10)
            {
                myText.color = yellowColor;
            }
            else
            {
                myText.color = greenColor;
            }
        }
        if (orbs.ToString() != myText.text && changingText == false)
        {
            changingText = true;
            StartCoroutine(ChangeText());
        }
    }

    IEnumerator CheckOrbCount()
    {
        while(true)
        {
            int orbs = PlayerPrefs.GetInt("Orbs");
            // A zero or negative count is clamped to 0, and both buttons are disabled only when
            // both are assigned.
            if (orbs <= 0)
            {
                PlayerPrefs.SetInt("Orbs", 0);
                if (startButton != null && undoButton != null)
                {
                    startButton.interactable = undoButton.interactable = false;
                }
            }
            else
            {
                // Only the start button is re-enabled here; the undo button keeps its state.
                if(startButton != null)
                {
                    startButton.interactable = true;
                }
            }
            
            // Waits on real time, so the check keeps running when Time.timeScale is 0.
            float pauseTime = Time.realtimeSinceStartup + 1f;
            while (Time.realtimeSinceStartup < pauseTime)
                yield return 0;
        }
    }

    void CheckTextColor()
    {
        int number = int.Parse(myText.text);
        if (number <= 5)
        {
            myText.color = redColor;
        }
        else if (number <= 10)
        {
            myText.color = yellowColor;
        }
        else
        {
            myText.color = greenColor;
        }

    }

    void ChangeTextCount(int value)
    {
        int number = int.Parse(myText.text);
        number += value;
        myText.text = number.ToString();
    }

    IEnumerator ChangeText()
    {
        int orbs = PlayerPrefs.GetInt("Orbs");
        // Example: a shown 3 and a saved 7 give a difference of 4 and take the plus branch.
        int difference = Mathf.Abs(orbs - int.Parse(myText.text));

        if (orbs > int.Parse(myText.text))
        {
            StartCoroutine(SpawnPlusOneText(difference));
        }
        else
        {

            StartCoroutine(SpawnMinusOneText(difference));
        }
        yield return new WaitForSeconds(difference / 9f);
    }

    IEnumerator SpawnPlusOneText(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("Plus1Text"), transform.position, Quaternion.identity);
            go.transform.SetParent(transform, false);
            go.transform.position = transform.position;
            ChangeTextCount(1);
            CheckTextColor();
            // Spreads the steps over about two seconds in total, so 4 steps wait 0.5 s each.
            yield return new WaitForSeconds(2 / (float)amount);
            
        }
        // Clearing the flag lets Update start a new animation if the saved count changed
        // meanwhile.
        changingText = false;
    }

    IEnumerator SpawnMinusOneText(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("Minus1Text"), transform.position, Quaternion.identity);
            go.transform.SetParent(transform, false);
            go.transform.position = transform.position;
            ChangeTextCount(-1);
            CheckTextColor();
            // Decreases finish in about one second in total.
            yield return new WaitForSeconds(1 / (float)amount);
            
        }
        changingText = false;
    }
}
