using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns numberOfBalls activated copies of ballPrefab at this object, spawnDelay seconds of scaled
/// time apart.
/// </summary>
public class BallSpawnerScript : MonoBehaviour {

	public GameObject ballPrefab;
	public int numberOfBalls = 1;
	public float spawnDelay = 1;

	public void StartSpawner () {
		StopCoroutine("SpawnBalls");
		StartCoroutine("SpawnBalls");
	}

	IEnumerator SpawnBalls () {
		for (int i = 0; i < numberOfBalls; i++) {
			GameObject ball = Instantiate(ballPrefab, transform.position, Quaternion.identity);
			ball.GetComponent<BallScript>().ActivateBall();
			yield return new WaitForSeconds(spawnDelay);
		}
	}
}
