/*
 * Builds the level-select grid at start, with rowCount buttons per row and a progress slider where
 * each act after the first begins. Levels are numbered from 1 across all acts, and
 * levelNamingConvention plus that number is both the scene name and the saved star key. Stars are
 * summed only from unlocked acts, and the first act whose requirement is unmet locks itself and
 * every later act.
 */
using UnityEngine;

public class LevelButtonCreator : MonoBehaviour
{
    public GameObject transformParent;
    [System.Serializable]
    public class MyContent
    {
        public GameObject exampleButton;
        public GameObject exampleSlider;
        public GameObject starCountText;
        /// <summary>
        /// Levels per act; requiredStarsToUnlockAct is indexed by the same act number and needs at
        /// least as many entries.
        /// </summary>
        public int[] levelCountPerAct;
        public int[] requiredStarsToUnlockAct;
        public Sprite[] buttonSpritePerAct;
        public string levelNamingConvention = "Levelname+Number";
        public int rowCount = 5;
        public float horizontalActDistance;
        public float horizontalDistance = 30;
        public float verticalDistance = 5;
        public float verticalActDistance = 30;
	}
    public MyContent _content;

    GameObject[] _buttonsToCreate;

	// Use this for initialization
	void Start ()
    {
        int allLevels = 0;
        for(int i = 0; i < _content.levelCountPerAct.Length; i++)
        {
            allLevels += _content.levelCountPerAct[i];
        }
        _buttonsToCreate = new GameObject[allLevels];
        Debug.Log("Levels to set = " + allLevels);
        CreateButtons();
        _content.exampleButton.SetActive(false);
        _content.exampleSlider.SetActive(false);
	}

    public void CreateButtons()
    {
        float buttonPositionX = 0;
        float buttonPositionY = 0;
        int actsSpawned = 0;
        int nextActSpawnedAt = 0;
        // Level index at which the next act begins, kept as a running total of levelCountPerAct.
        int levelsInCurrentAct = _content.levelCountPerAct[nextActSpawnedAt];
        // Stars earned in all unlocked acts so far; this is never reset between acts, so each
        // requirement is compared with the cumulative total.
        int starsInCurrentActBeforeSpawning = 0;
        // Once set, this stays true, so all later acts are locked too.
        bool lockAct = false;

        // The last row holds the levels left over; for example, 23 levels with rowCount 5 make four
        // rows of 5 and one of 3.
        for (int rowCount = 0; rowCount * _content.rowCount < _buttonsToCreate.Length; rowCount++)
        {
            for (int colomCount = 0; colomCount < _content.rowCount && colomCount + rowCount * _content.rowCount < _buttonsToCreate.Length; colomCount++)
            {
                int levelCount = colomCount + rowCount * _content.rowCount;

                //Act Slider beginn
                if(levelsInCurrentAct == levelCount)
                {
                    actsSpawned++;
                    nextActSpawnedAt++;
                    levelsInCurrentAct += _content.levelCountPerAct[nextActSpawnedAt];
                    Debug.Log("---- Act " + actsSpawned + " ----");

                    // Compared against the stars gathered from levels already placed before this
                    // act.
                    if (starsInCurrentActBeforeSpawning < _content.requiredStarsToUnlockAct[nextActSpawnedAt])
                        lockAct = true;

                    // The slider is shifted by half the row width minus half an act spacing, and
                    // placed one and a 3.5th act spacings above the act's buttons; Y is negated so
                    // rows grow downward.
                    buttonPositionX = this.GetComponent<RectTransform>().anchoredPosition.x + _content.horizontalDistance * colomCount + nextActSpawnedAt * _content.horizontalActDistance - _content.horizontalActDistance / 2 + _content.rowCount * _content.horizontalDistance / 2;
                    buttonPositionY = this.GetComponent<RectTransform>().anchoredPosition.y + _content.verticalDistance * (rowCount * _content.rowCount) + (nextActSpawnedAt-1) * _content.verticalActDistance - _content.verticalActDistance / 3.5f;

                    GameObject sliderInstance = Instantiate(_content.exampleSlider, new Vector3(buttonPositionX, -buttonPositionY, 0), Quaternion.identity);
                    sliderInstance.name = "Act" + nextActSpawnedAt;

                    // Locks the slider and its listed buttons when the cumulative stars fall below
                    // this act's requirement.
                    sliderInstance.GetComponent<ApplySliderValues>().SetSliderValues(_content.requiredStarsToUnlockAct[nextActSpawnedAt], starsInCurrentActBeforeSpawning);
                    // Sliders go under this object's parent and buttons under transformParent;
                    // false keeps local values, and anchoredPosition is then set explicitly.
                    sliderInstance.transform.SetParent(this.transform.parent, false);
                    sliderInstance.GetComponent<RectTransform>().anchoredPosition = new Vector3(buttonPositionX, -buttonPositionY, 0);
                    if(lockAct)
                        sliderInstance.GetComponent<CloseLocked>().LockLocked();
                }//Act Slider end

                buttonPositionX = this.GetComponent<RectTransform>().anchoredPosition.x + _content.horizontalDistance * colomCount + nextActSpawnedAt * _content.horizontalActDistance;
                buttonPositionY = this.GetComponent<RectTransform>().anchoredPosition.y + _content.verticalDistance * (rowCount * _content.rowCount) + nextActSpawnedAt * _content.verticalActDistance;

                GameObject instance = Instantiate(_content.exampleButton, new Vector3(buttonPositionX, -buttonPositionY, 0), Quaternion.identity);
                instance.name = "Level" + (levelCount + 1);
                instance.GetComponentInChildren<UnityEngine.UI.Text>().text = (levelCount + 1).ToString();
                instance.transform.SetParent(transformParent.transform, false);
                instance.GetComponent<RectTransform>().anchoredPosition = new Vector3(buttonPositionX, -buttonPositionY, 0);
                // The level name also serves as the PlayerPrefs key read below and by
                // ChooseStarSprite.
                instance.GetComponent<LoadLevel>().SetLevelName(_content.levelNamingConvention + (levelCount + 1));

                if (nextActSpawnedAt < _content.buttonSpritePerAct.Length)
                {
                    instance.GetComponent<UnityEngine.UI.Image>().sprite = _content.buttonSpritePerAct[nextActSpawnedAt];
                }

                instance.GetComponent<ChooseStarSprite>().ApplyStars(PlayerPrefs.GetInt(_content.levelNamingConvention + (levelCount + 1)));
                
                if (lockAct == false)
                {
                    // A saved 2 counts as one star and a 3 as three stars; other values add
                    // nothing.
                    if (PlayerPrefs.GetInt(_content.levelNamingConvention + (levelCount + 1)) == 2)
                    {
                        starsInCurrentActBeforeSpawning++;
                    }
                    else if (PlayerPrefs.GetInt(_content.levelNamingConvention + (levelCount + 1)) == 3)
                    {
                        starsInCurrentActBeforeSpawning += 3;
                    }
                }
                else
                {
                    // Buttons in locked acts stay visible but cannot be pressed, and their stars
                    // are not counted.
                    instance.GetComponent<UnityEngine.UI.Button>().interactable = false;
                }
                    
            }
        }
        _content.starCountText.GetComponent<UnityEngine.UI.Text>().text = starsInCurrentActBeforeSpawning.ToString();
    }


}
