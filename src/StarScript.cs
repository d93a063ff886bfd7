/*
 * Plays the star sound, fades the object in and then back out on real time, and destroys it. The
 * start colour with alpha 0 serves as the hidden end of both fades.
 */
using UnityEngine;
using System.Collections;

public class StarScript : MonoBehaviour {

	private Color originalColor;
	private Color invisibleColor;
	public AudioClip starSound;
		
	// Use this for initialization
	void Start () {
		originalColor = GetComponent<Renderer>().material.color;
		invisibleColor = new Color (originalColor.r, originalColor.g, originalColor.b, 0);
		GetComponent<Renderer>().material.color = invisibleColor;
		
		StartCoroutine("ShowObject");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator ShowObject() {
		GetComponent<AudioSource>().PlayOneShot (starSound);
		float time = Time.realtimeSinceStartup;
		float count = Time.realtimeSinceStartup;
		float t = 0;
		
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			// t grows 3 per real second, so each fade takes about a third of a second; after 0.2
			// s, t is 0.6. Lerp clamps the overshoot on the last frame to the end colour.
			t = (count - time) * 3;
			GetComponent<Renderer>().material.color = Color.Lerp(invisibleColor, originalColor, t);
			yield return null;
		}
		// The clock restarts so the fade-out starts from full colour.
		t = 0;
		time = Time.realtimeSinceStartup;
		count = Time.realtimeSinceStartup;
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			t = (count - time) * 3;
			GetComponent<Renderer>().material.color = Color.Lerp(originalColor, invisibleColor, t);
			yield return null;
		}
		yield return null;
		Destroy(this.gameObject);
	}
}
