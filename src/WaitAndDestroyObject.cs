/*
 * Destroys its GameObject countdown seconds after Start. WaitForSeconds uses scaled time, so a
 * timeScale of 0 holds it.
 */
using UnityEngine;
using System.Collections;

public class WaitAndDestroyObject : MonoBehaviour {

	public float countdown = 1;

	// Use this for initialization
	void Start () {
		StartCoroutine("WaitAndDestroy");
	}
	
	IEnumerator WaitAndDestroy () {
		yield return new WaitForSeconds(countdown);
		Destroy(this.gameObject);
	}

}
