/*
 * SetTarget records the renderer's colour and position, hides the object and starts ShowObject.
 * That coroutine fades the object in, then out, while sliding it toward the target, and then
 * destroys it. Timing reads realtimeSinceStartup, so the effect still runs when timeScale is 0.
 */
using UnityEngine;
using System.Collections;

public class PortalFlashScript : MonoBehaviour {

	private Color originalColor;
	private Color invisibleColor;
	private Vector3 originalPosition;
	private GameObject myTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator ShowObject() {
		float time 	= Time.realtimeSinceStartup;
		float count = Time.realtimeSinceStartup;
		float t 	= 0;
		
		float time2 	= Time.realtimeSinceStartup;
		float count2 	= Time.realtimeSinceStartup;
		float t2 		= 0;
		
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			count2 = Time.realtimeSinceStartup;
			// t grows 4 per real second, so each fade lasts 0.25 s. t2 grows 8 per second, so the
			// move ends after 0.125 s. At 0.1 s, t is 0.4 and t2 is 0.8. Lerp clamps both values
			// at 1.
			t = (count - time) * 4;
			t2 = (count2 - time2) * 8;
			GetComponent<Renderer>().material.color = Color.Lerp(invisibleColor, originalColor, t);
			this.transform.position = Vector3.Lerp(originalPosition, myTarget.transform.position, t2);
			yield return null;
		}
		// Only the fade clock restarts here. time2 keeps its first value, so during the fade-out
		// t2 stays above 1 and the object stays on the target, following it if it moves.
		t = 0;
		time = Time.realtimeSinceStartup;
		count = Time.realtimeSinceStartup;	
		
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			count2 = Time.realtimeSinceStartup;
			t = (count - time) * 4;
			t2 = (count2 - time2) * 8;
			GetComponent<Renderer>().material.color = Color.Lerp(originalColor, invisibleColor, t);
			this.transform.position = Vector3.Lerp(originalPosition, myTarget.transform.position, t2);
			yield return null;
		}
		yield return null;
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Must run before ShowObject, which reads these fields. A second call would record the
	/// current, possibly part-faded colour as the original.
	/// </summary>
	public void SetTarget(GameObject target) {
		originalColor = GetComponent<Renderer>().material.color;
		invisibleColor = new Color (originalColor.r, originalColor.g, originalColor.b, 0);
		GetComponent<Renderer>().material.color = invisibleColor;
		originalPosition = this.transform.position;
		myTarget = target;
		StartCoroutine("ShowObject");
	}
}
