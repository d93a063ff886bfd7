/*
 * Totals the saved stars over consecutively numbered levels, grouped by levelsPerAct, and feeds
 * the total to each act slider. Start runs CalculateStars before SetSliderValues and the label,
 * since both read totalStars.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelUnlocker : MonoBehaviour {
    public string levelNamingConvention = "Levelname+Number";
    public int numberOfLevels;
    public List<int> levelsPerAct;
    public List<int> requiredStarsPerAct;
    public List<GameObject> _sliders;
    public GameObject totalStarText;
    List<int> starsPerAct;
    int totalStars = 0;

    // Use this for initialization
    void Start ()
    {
        CalculateStars();
        SetSliderValues();
        totalStarText.GetComponent<UnityEngine.UI.Text>().text = totalStars.ToString();
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    void CalculateStars()
    {
        starsPerAct = new List<int>(levelsPerAct.Count);
        for(int i = 0; i < levelsPerAct.Count; i++)
        {
            starsPerAct.Add(0);
        }

        // Level numbers start at 1 and continue across acts, so act 2 begins right after act 1's
        // last number.
        int currentLevelCount = 1;
        for (int i = 0; i < levelsPerAct.Count; i++)
        {
            for (int j = 0; j < levelsPerAct[i]; j++)
            {
                // Same scoring as LevelButtonCreator: a saved 2 is one star and a 3 is three.
                if (PlayerPrefs.GetInt(levelNamingConvention + currentLevelCount.ToString()) == 2)
                {
                    totalStars++;
                    starsPerAct[i]++;
                }
                    
                else if (PlayerPrefs.GetInt(levelNamingConvention + currentLevelCount.ToString()) == 3)
                {
                    totalStars += 3;
                    starsPerAct[i] += 3;
                    
                }
                currentLevelCount++;
            }
            Debug.Log("----" + starsPerAct[i]);
        }
        Debug.Log(totalStars);
    }

    void SetSliderValues()
    {
        for(int i = 0; i < _sliders.Count; i++)
        {
            // Every slider compares its own requirement with the overall total, not a per-act
            // count; requiredStarsPerAct needs at least as many entries as _sliders.
            _sliders[i].GetComponent<ApplySliderValues>().SetSliderValues(requiredStarsPerAct[i], totalStars);
        }
    }
}
