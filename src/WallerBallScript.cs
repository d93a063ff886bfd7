/*
 * Keeps the ball at z 0 each physics step. When gravity is reverted, it turns off built-in gravity
 * and pushes the ball up instead. resetBall puts the ball back at its start position, clears its
 * motion, turns its collider and mesh back on, sets normal gravity and resets the linked trail
 * drawer.
 */
using UnityEngine;

public class WallerBallScript : MonoBehaviour {

	private bool ballIsInGoal;
	private Vector3 startPosition;
	private bool revertedGravity = false;
	public GameObject myLineDrawer;

	void Start () {
		// Starts as true; other scripts change it through setIsInGoal.
		ballIsInGoal = true;
		startPosition = transform.position;
	}
	
	void FixedUpdate () {
		// Setting z directly every step stops any drift off the play plane.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
		if (revertedGravity) {
			// With gravity y of -9.81 this adds (0, 9.81, 0) each step. The default force mode
			// divides by mass, so mass changes how fast the ball rises.
			GetComponent<Rigidbody>().AddForce(new Vector3(0f, -Physics.gravity.y, 0f));
		}
	}
	
	public void setIsInGoal(bool value) {
		ballIsInGoal = value;
	}
	
	public bool isInGoal() {
		return ballIsInGoal;
	}
	
	public void resetBall() {
		transform.position = startPosition;
		transform.rotation = Quaternion.identity;
		GetComponent<SphereCollider>().enabled = true;
		GetComponent<MeshRenderer>().enabled = true;
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().isKinematic = false;
		revertedGravity = false;
		GetComponent<Rigidbody>().useGravity = true;
		// Uses the first DrawLineWallerBallScript on myLineDrawer or its children, so the trail
		// restarts at the start position.
		myLineDrawer.GetComponentInChildren<DrawLineWallerBallScript>().ResetLine();
	}

	/// <summary>
	/// Toggles the state. setGravityToReverted sets it directly; both keep useGravity the opposite
	/// of revertedGravity.
	/// </summary>
	public void revertGravity() {
		revertedGravity = !revertedGravity;
		if (revertedGravity) {
			GetComponent<Rigidbody>().useGravity = false;
		} else {
			GetComponent<Rigidbody>().useGravity = true;
		}
	}

	public void setGravityToReverted(bool v) {
		revertedGravity = v;
		if (revertedGravity) {
			GetComponent<Rigidbody>().useGravity = false;
		} else {
			GetComponent<Rigidbody>().useGravity = true;
		}
	}
}
