using UnityEngine;

public class ButtonUndoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Besides undoing, the level manager also flips the play/stop texture.
	/// </summary>
	public void UndoDrawing () {
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().undoLastLine();
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().switchButtonTextureStartStop();
	}
}
