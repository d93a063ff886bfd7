using UnityEngine;

public class ButtonPreviousScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A collider click reaches the same path that UI buttons call through PreviousLevel.
	/// </summary>
	void OnMouseDown() {
		PreviousLevel();
	}

	public void PreviousLevel() {
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().startPreviousLevel();
	}
}
