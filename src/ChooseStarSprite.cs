/*
 * Picks a star sprite for a level button from the stored result for that level: 2 maps to oneStar
 * and 3 to threeStars. Start reads the key named by the LoadLevel on the same object, so that name
 * must be set before Start runs.
 */
using UnityEngine;

public class ChooseStarSprite : MonoBehaviour
{
    public GameObject myImage;
    public Sprite noStar;
    public Sprite oneStar;
    public Sprite threeStars;
    // Use this for initialization
    void Start ()
    {
        SelectStarSprite();
    }

    // Update is called once per frame
    void Update ()
    {
	    
	}

    /// <summary>
    /// Unlike SelectStarSprite, any other value leaves the current sprite unchanged.
    /// </summary>
    public void ApplyStars(int value)
    {
        if (value == 2)
        {
            myImage.GetComponent<UnityEngine.UI.Image>().sprite = oneStar;
        }
        else if (value == 3)
        {
            myImage.GetComponent<UnityEngine.UI.Image>().sprite = threeStars;
        }
    }

    void SelectStarSprite()
    {
        string condition = this.GetComponent<LoadLevel>().levelName;
        if(PlayerPrefs.GetInt(condition) == 2)
        {
            myImage.GetComponent<UnityEngine.UI.Image>().sprite = oneStar;
        }
        else if (PlayerPrefs.GetInt(condition) == 3)
        {
            myImage.GetComponent<UnityEngine.UI.Image>().sprite = threeStars;
        }
        else
        {
            myImage.GetComponent<UnityEngine.UI.Image>().sprite = noStar;
        }
    }
}
