/*
 * Hides the object at start, waits a random number of real seconds between minTimer and maxTimer,
 * then spawns a Star child at its position. It then fades itself back to its original colour over
 * one real second. Real time is used, so this runs even with timeScale at 0.
 */
using UnityEngine;
using System.Collections;

public class SpawnObjectScript : MonoBehaviour {

	public float minTimer;
	public float maxTimer;
	private float timer;
	private float t;
	private Color originalColor;
	private Color invisibleColor;
	
	// Use this for initialization
	void Start () {
		originalColor = GetComponent<Renderer>().material.color;
		invisibleColor = new Color (originalColor.r, originalColor.g, originalColor.b, 0);
		GetComponent<Renderer>().material.color = invisibleColor;
		
		// Random.Range with floats can return either bound, so equal bounds give a fixed delay.
		timer = Random.Range(minTimer, maxTimer);
		
		StartCoroutine("ShowObject");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator ShowObject() {
		float time 	= Time.realtimeSinceStartup;
		float count = Time.realtimeSinceStartup;
		while (count < time + timer) {
			count = Time.realtimeSinceStartup;
			yield return null;
		}
		
		GameObject go = Instantiate(Resources.Load("Star"), transform.position, Quaternion.identity) as GameObject;
		go.transform.parent = this.transform;
		
		time = Time.realtimeSinceStartup;
		count = Time.realtimeSinceStartup;
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			// t is elapsed real seconds, so after 0.5 s the colour is halfway between hidden and
			// full. The field starts at 0 and is never reset, so the fade runs once.
			t = count - time;
			GetComponent<Renderer>().material.color = Color.Lerp(invisibleColor, originalColor, t);
			yield return null;
		}
		
		yield return null;
	}
}
