using UnityEngine;

public class ButtonNextLevelScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A collider click reaches the same path that UI buttons call through NextLevel.
	/// </summary>
	void OnMouseDown() {
		NextLevel();
	}

	public void NextLevel() {
		GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().startNextLevel();
	}
}
