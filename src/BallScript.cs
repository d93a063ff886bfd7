using UnityEngine;

/// <summary>
/// A ball that waits frozen until ActivateBall and counts as in its goal once it enters a trigger
/// tagged goalTag.
/// </summary>
public class BallScript : MonoBehaviour {

	public string goalTag;
	private bool ballIsInGoal = false;
	private Vector3 startPosition;

	void Start () {
		startPosition = transform.position;
	}

	public void ActivateBall () {
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag(goalTag)) {
			ballIsInGoal = true;
		}
	}

	public bool isInGoal () {
		return ballIsInGoal;
	}

	/// <summary>
	/// Puts the ball back at its start, stopped and frozen, and out of its goal.
	/// </summary>
	public void resetBall () {
		transform.position = startPosition;
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody>().useGravity = false;
		ballIsInGoal = false;
	}
}
