/*
 * Fires once when a collider on layer 12 with the tag in tagger enters. It disables the linked
 * SwitchWall, plays a sound and flashes the blink colour for half a second. ResetSwitch lets it
 * fire again.
 */
using UnityEngine;
using System.Collections;

public class SwitchButton : MonoBehaviour {

	public GameObject myWall;
	public string tagger;
	public Color _blinkColor;
	private Color _initialColor;
	private SpriteRenderer _renderer;
	public AudioClip soundToPlay;
	bool wasActivated = false;

	// Use this for initialization
	void Start () {
		_renderer = GetComponent<SpriteRenderer>();
		_initialColor = _renderer.color;
	}

	void OnTriggerEnter(Collider other) {
		if(!wasActivated && other.gameObject.layer == 12 && other.CompareTag(tagger)) {
			myWall.GetComponent<SwitchWall>().DisableWall();
			GetComponent<AudioSource>().PlayOneShot (soundToPlay);
			wasActivated = true;
			StartCoroutine(BlinkNow());
		}
	}
	
	IEnumerator BlinkNow() {

		_renderer.color = _blinkColor;
		// WaitForSeconds uses scaled time, so with timeScale at 0 the blink colour stays on.
		yield return new WaitForSeconds(.5f);
		_renderer.color = _initialColor;

	}

	public void ResetSwitch() {
		wasActivated = false;
	}

}
