/*
 * Opens the inspector-set videoURL when OpenVideo is called.
 */
using UnityEngine;

public class OpenTutorialVideo : MonoBehaviour {

	public string videoURL;

public void OpenVideo () {
		Application.OpenURL(videoURL);
	}
}
