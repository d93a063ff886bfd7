using UnityEngine;

/// <summary>
/// A ball that waits frozen until ActivateBall and counts as in its goal once it enters a trigger
/// tagged goalTag.
/// </summary>
public class BallScript : MonoBehaviour {

	public string goalTag;
	private bool ballIsInGoal = false;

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
}
