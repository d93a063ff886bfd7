using UnityEngine;

/// <summary>
/// Once activated, pulls every ball toward this object on each physics step.
/// </summary>
public class BlackHoleScript : MonoBehaviour {

	public float pullForce;
	private bool isActive = false;

	public void ActivateBlackHole () {
		isActive = true;
	}

	void FixedUpdate () {
		if (isActive) {
			foreach (BallScript ball in FindObjectsOfType<BallScript>()) {
				Vector3 direction = (transform.position - ball.transform.position).normalized;
				ball.GetComponent<Rigidbody>().AddForce(direction * pullForce);
			}
		}
	}
}
