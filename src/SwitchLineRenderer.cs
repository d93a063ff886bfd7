/*
 * Draws a line from the switch to this object to the wall and updates it every frame as those
 * objects move. The line starts hidden, waits timer real seconds, then fades in over one real
 * second. The colours are set in Start, before Update first writes the points.
 */
using UnityEngine;
using System.Collections;

public class SwitchLineRenderer : MonoBehaviour {

	private LineRenderer _lineRenderer;
	
	public GameObject switchObject;
	public GameObject wallObject;
	private float t;
	private Color originalColor;
	private Color invisibleColor;
	/// <summary>
	/// Delay in real seconds before the fade-in starts.
	/// </summary>
	private float timer = 1.5f;

	// Use this for initialization
	void Start () {
		_lineRenderer = GetComponent<LineRenderer>();
		// Must match the seven indices, 0 to 6, that Update writes.
		_lineRenderer.SetVertexCount(7);

		// The colours are taken, and the line hidden, once before the fade-in starts.
		originalColor = _lineRenderer.material.color;
		invisibleColor = originalColor;
		invisibleColor.a = 0;
		_lineRenderer.material.color = invisibleColor;

		StartCoroutine("ShowObject");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pointA = switchObject.transform.position;
		Vector3 pointB = transform.position;
		Vector3 pointC = wallObject.transform.position;

		// All three points get the same shift, so a point at z 0 is drawn at z 0.9.
		pointA.z += 0.9f;
		pointB.z += 0.9f;
		pointC.z += 0.9f;

		// The order A, B, A, B, C, B, C traces the switch-to-object leg twice and the
		// object-to-wall leg twice, so the line still joins all three points.
		_lineRenderer.SetPosition(0, pointA);
		_lineRenderer.SetPosition(1, pointB);
		_lineRenderer.SetPosition(2, pointA);
		_lineRenderer.SetPosition(3, pointB);
		_lineRenderer.SetPosition(4, pointC);
		_lineRenderer.SetPosition(5, pointB);
		_lineRenderer.SetPosition(6, pointC);
	}

	IEnumerator ShowObject() {
		float time 	= Time.realtimeSinceStartup;
		float count = Time.realtimeSinceStartup;
		while (count < time + timer) {
			count = Time.realtimeSinceStartup;
			yield return null;
		}

		time = Time.realtimeSinceStartup;
		count = Time.realtimeSinceStartup;
		while (t <= 1) {
			count = Time.realtimeSinceStartup;
			// t is elapsed real seconds, so the fade lasts one second. The t field starts at 0 and
			// is never reset.
			t = count - time;
			GetComponent<Renderer>().material.color = Color.Lerp(invisibleColor, originalColor, t);
			yield return null;
		}
		
		yield return null;
	}
}
