/*
 * Fades the wall out and then turns off its collider when DisableWall is called; ResetWall brings
 * it back at once. The colours are read in Awake, so they hold the original colour before any
 * other script can run DisableWall.
 */
using UnityEngine;
using System.Collections;

public class SwitchWall : MonoBehaviour {

	private Color originalColor;
	private Color invisibleColor;
	private MeshRenderer _renderer;
	private bool isDisabled = false;
	
	void Awake() {
		_renderer = GetComponent<MeshRenderer>();
		originalColor = _renderer.material.color;
		invisibleColor = originalColor;
		invisibleColor.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// StartCoroutine runs the body up to its first yield at once, so isDisabled is already true
	/// when this returns and a second call is ignored.
	/// </summary>
	public void DisableWall() {
		if(!isDisabled) {
			StartCoroutine("SlowlyFadeOut");
		}
	}

	IEnumerator SlowlyFadeOut() {
		GetComponent<SpawnObjectScript>().enabled = false;
		isDisabled = true;
		
		float t = 0;
		float time = Time.realtimeSinceStartup;
		float count = Time.realtimeSinceStartup;
		while (t < 1) {
			count = Time.realtimeSinceStartup;
			// t grows 1.5 per real second, so the fade lasts about 0.67 s. The collider stays on
			// until the fade ends, so the wall still blocks during it.
			t = (count-time)*1.5f;
			GetComponent<Renderer>().material.color = Color.Lerp(originalColor, invisibleColor, t);
			yield return null;
		}
		
		GetComponent<BoxCollider>().enabled = false;
		yield return null;
	}

	public void ResetWall() {
		// Stopping by name matches how the coroutine was started by name. The colour and collider
		// are then restored even if a fade was part way through.
		StopCoroutine("SlowlyFadeOut");
		GetComponent<MeshRenderer>().material.color = originalColor;
		GetComponent<BoxCollider>().enabled = true;
		isDisabled = false;
	}
}
