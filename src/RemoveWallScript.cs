using UnityEngine;

public class RemoveWallScript : MonoBehaviour {

	public float countdown = 2.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled time, so the countdown stops while timeScale is zero. With the default of 2 the
		// wall goes after 2 s.
		countdown -= Time.deltaTime;
		
		if (countdown < 0) {
			Destroy (this.gameObject);
		}
	}
}
