using UnityEngine;
using UnityEngine.UI;

public class HelpButton : MonoBehaviour {

	private Button myButton;

	// Use this for initialization
	void Start () {
		myButton = GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {

		// Clickable only while the game is stopped (timeScale zero or below).
		if (Time.timeScale > 0) {
			myButton.interactable = false;
		} else {
			myButton.interactable = true;
		}

	}
}
