/*
 * Works as a resume button: when a LastLevel scene is saved it relabels its text to Continue and
 * loads that scene, and otherwise it loads alternativeLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLastLevel : MonoBehaviour {
    public string alternativeLevel;
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.HasKey("LastLevel"))
        {
            this.GetComponentInChildren<Text>().text = "Continue";
        }
    }

    public void LoadLastLevelNow()
    {
        if(PlayerPrefs.HasKey("LastLevel"))
        {
            Application.LoadLevel(PlayerPrefs.GetString("LastLevel"));
        }
        else
        {
            Application.LoadLevel(alternativeLevel);
        }
    }
}
