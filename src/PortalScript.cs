/*
 * Portals spin, and a tagged ball entering one is moved onto the paired portal with a sound. First
 * the other portal's entering flag is cleared, so landing in its trigger does not send the ball
 * straight back. That flag is set again when the ball leaves the other portal's trigger.
 */
using UnityEngine;

public class PortalScript : MonoBehaviour {

	public string BallTag;
	public GameObject otherPortal;
	public AudioClip portalSound;
	public float rotationSpeed = 3;
	private bool ballEntering = true;
		
	void Update () {
		transform.Rotate(new Vector3(0,0,rotationSpeed));
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.tag == BallTag && ballEntering == true) {
			otherPortal.GetComponent<PortalScript>().setEntering(false);
			col.gameObject.transform.position = otherPortal.transform.position;
			GetComponent<AudioSource>().PlayOneShot (portalSound);
		}
	}

	void OnTriggerExit (Collider col) {
		if(col.tag == BallTag) {
			ballEntering = true;
		}
	}
	
	public void setEntering(bool value) {
		ballEntering = value;
	}
}
