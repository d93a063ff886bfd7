/*
 * Leaves a colliding trail behind a ball. Each frame, once the ball is more than 0.5 units from
 * the last recorded point, a wall-tagged cube segment is spawned across that gap and the point is
 * added to a LineRenderer. After the countdown runs out, each new segment also trims old segments
 * and old points, so the trail stops growing. ResetLine clears all points and segments and
 * restarts the countdown; beingReset makes the next Update skip drawing.
 */
using UnityEngine;
using System.Collections.Generic;


public class DrawLineWallerBallScript : MonoBehaviour {

	private float maxCountdown;
	private LineRenderer myLineRenderer;
	public GameObject myBall;
	private Vector3 pos1;
	private Vector3 pos2;
	private List<Vector3> myPoints;
	/// <summary>
	/// Seconds of free drawing before trimming starts; Start copies it into maxCountdown so
	/// ResetLine can restore it.
	/// </summary>
	public float countdown = 4.0f;
	private bool beingReset = false;

	// Use this for initialization
	void Start () {
		myLineRenderer = GetComponent<LineRenderer>();
		myPoints = new List<Vector3>();
		maxCountdown = countdown;
		pos1 = myBall.transform.position;
		pos2 = myBall.transform.position;
		myPoints.Add (pos1);
	}
	
	// Update is called once per frame
	void Update () {
		countdown -= Time.deltaTime;

		pos2 = myBall.transform.position;



		// beingReset holds off drawing on the frame after ResetLine, so no segment is placed from
		// the old position to the new one.
		if (pos1 != pos2 && !beingReset) {
			Vector3 offset = pos2 - pos1;
			//test if new linepiece is long enough
			if (offset.magnitude > 0.5f) {
				// The segment sits at the midpoint with its x axis turned along the move: from
				// (0,0,0) to (2,0,0), pos3 is (1,0,0) and the x scale is 2.
				Vector3 pos3 = pos1 + offset / 2.0f;
				Quaternion rotation = Quaternion.FromToRotation (Vector3.right, offset);
				
				GameObject lineSegment = (GameObject)Instantiate (Resources.Load ("LineSegmentCube_Waller"), pos3, rotation);
				lineSegment.transform.localScale = new Vector3 (offset.magnitude / 1.0f, 0.3f, 1.0f);
				lineSegment.transform.parent = transform;
				lineSegment.name = "LineSegmentWallerBall";
				
				//set tag and layer so it ready to be collided with
				lineSegment.tag = "Wall";
				lineSegment.layer = 8;
				//start delay for delete
				if (!beingReset && countdown < 0) { 
					for(int i = 0; i < 4; ++i) {
						Destroy(this.transform.GetChild(0).gameObject);
						// Each queued RemovePoint drops the oldest point 0.02 s later; RemovePoint
						// checks the count, so it does nothing on an empty list.
						Invoke ("RemovePoint", 0.02f);
					}
				}
				
				//update line renderer
				myPoints.Add(pos2);
				myLineRenderer.SetVertexCount(myPoints.Count);
				for(int i = 0; i < myPoints.Count; ++i) {
					myLineRenderer.SetPosition(i, myPoints[i]);
				}
				
				// pos1 only moves forward once a segment is placed, so small moves add up until
				// they pass 0.5 units.
				pos1 = pos2;
			}
		}
		// Cleared at the end of every Update, so a reset holds off drawing for one frame only.
		beingReset = false;
	}

	void RemovePoint() {
		if (myPoints.Count > 0) {
			myPoints.RemoveAt(0);
		}
	}
	
	public void ResetLine() {
		beingReset = true;
		countdown = maxCountdown;
		
		pos1 = myBall.transform.position;
		pos2 = myBall.transform.position;
		
		// Every vertex is moved onto the ball before the points are cleared. The renderer keeps
		// this vertex count until the next segment sets a new one.
		myLineRenderer.SetVertexCount(myPoints.Count);
		for(int i = 0; i < myPoints.Count; ++i) {
			myLineRenderer.SetPosition(i, myBall.transform.position);
		}

		int max = myPoints.Count;
		for (int v = 0; v < max; ++v) {
			myPoints.RemoveAt(0);
		}

		// Destroy only takes effect at the end of the frame, so this loop still visits every
		// child.
		foreach(Transform child in transform) {
			Destroy (child.gameObject);
		}
	}
}
