/*
 * Shows the play sprite at start. Pressing the button toggles the game on the drawing plane, then
 * asks the level manager to switch the start/stop texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPlayScript : MonoBehaviour {

	public Sprite texturePlay;
	public Sprite textureStop;

	// Use this for initialization
	void Start () {
		GetComponent<Image>().sprite = texturePlay;
	}
	
	public void PlayOrPause () {
			GameObject.Find("Plane").GetComponent<DrawingScript>().StartOrStopGame();
			GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().switchButtonTextureStartStop();
			
	}

	/// <summary>
	/// true shows the play sprite and false the stop sprite.
	/// </summary>
	public void SetMyTexture(bool play) {
		if (play) {
			GetComponent<Image>().sprite = texturePlay;
		}else {
			GetComponent<Image>().sprite = textureStop;
		}
	}
}
