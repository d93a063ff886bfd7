using UnityEngine;
using UnityEngine.UI;

public class ButtonUndoInteractableScript : MonoBehaviour {

	GameObject plane;
	Button _button;

	// Use this for initialization
	void Start () {
		// An object tagged PlaneTag must exist at Start, or Update throws.
		plane = GameObject.FindGameObjectWithTag("PlaneTag");
		_button = GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Undo is enabled only while the plane has children.
		if (plane.transform.childCount > 0) {
			_button.interactable = true;
		}else {
			_button.interactable = false;
		}
	}
}
