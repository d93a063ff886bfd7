using UnityEngine;

public class ButtonContinueScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// OnMouseDown needs a collider on this object. The level manager is found by its exact name.
	/// </summary>
	void OnMouseDown() {
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().startNextLevel();
	}
}
