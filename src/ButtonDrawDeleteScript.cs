/*
 * Shows the draw sprite at start. Pressing the button asks the level manager to switch this
 * button's texture and tells the drawing plane to toggle line deletion.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDrawDeleteScript : MonoBehaviour {

	public Sprite textureDraw;
	public Sprite textureDelete;

	// Use this for initialization
	void Start () {
		GetComponent<Image>().sprite = textureDraw;
	}

	public void DrawDelete () {
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().switchButtonTextureRemoveDraw();
		GameObject.Find("Plane").GetComponent<DrawingScript>().SwitchDeletingLine();
	}

	/// <summary>
	/// true shows the draw sprite and false the delete sprite; the button never flips its own
	/// sprite, so the caller picks the mode shown.
	/// </summary>
	public void SetMyTexture(bool draw) {
		if (draw) {
			Debug.Log("switch1");
			GetComponent<Image>().sprite = textureDraw;
		}else {
			Debug.Log("switch2");
			GetComponent<Image>().sprite = textureDelete;
		}
	}
}
