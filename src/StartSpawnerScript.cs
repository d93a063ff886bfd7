using UnityEngine;

public class StartSpawnerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects with this exact name. A missing spawner makes
		// GetComponent throw.
		GameObject.Find("RedBallSpawner").GetComponent<BallSpawnerScript>().StartSpawner();
		GameObject.Find("BlueBallSpawner").GetComponent<BallSpawnerScript>().StartSpawner();
		GameObject.Find("YellowBallSpawner").GetComponent<BallSpawnerScript>().StartSpawner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
