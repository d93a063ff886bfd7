/*
 * Runs the first-play tutorial, using the TutorialDone PlayerPref and four step flags. Start shows
 * the tutorial unless it is done or BC1 is above zero. Pressing undo shows the finger hint, and 3
 * real seconds later line checking begins. Update then calls LineDrawn once the plane has children
 * and no touch or click is happening. One second later the second circle and third text appear,
 * and pressing play hides that circle.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour {

	public GameObject plane;
	public GameObject tutorialLine;
	public GameObject blinkingCircle1;
	public GameObject blockingPlane;
	public GameObject fingerHint;
	public GameObject blinkingCircle2;
	public GameObject buttonNext;
	public GameObject buttonPrevious;
	public GameObject infoText1;
	public GameObject infoText2;
	public GameObject infoText3;
	public GameObject buttonHelp;

	private bool tutorialLineRemoved 		= false;
	private bool blinkingCircleOneRemoved 	= false;
	private bool lineDrawn 					= false;
	private bool blinkingCircleTwoRemoved 	= false;

	// Use this for initialization
	void Start () {
		// Sets the key to 0 if missing, so the check below sees 0 on a first run.
		if(!PlayerPrefs.HasKey("TutorialDone")) {
			PlayerPrefs.SetInt("TutorialDone", 0);
		}

		// Any BC1 value above zero marks the tutorial as done.
		if (PlayerPrefs.GetInt("BC1") > 0) {
			PlayerPrefs.SetInt("TutorialDone", 1);
		}

		if (PlayerPrefs.GetInt("TutorialDone") == 0) {
			StartTutorial();
		}
	}

	public void StartTutorial() {
		PlayerPrefs.SetInt("TutorialDone", 0);
		buttonNext.SetActive(false);
		buttonPrevious.SetActive(false);
		tutorialLine.SetActive(true);
		// Putting the tutorial line under the plane makes it one of the plane's children, which
		// Update counts.
		tutorialLine.transform.parent = plane.transform;
		blinkingCircle1.SetActive(true);
		blockingPlane.SetActive(true);
		infoText1.SetActive(true);
		buttonHelp.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Debug.Log(Input.touchCount);
		}
		if (Input.GetMouseButtonDown(0)) {
			Debug.Log("Mouse down");
		}
		// tutorialLineRemoved gates this check, so the tutorial line under the plane does not
		// count as a drawn line. GetMouseButtonDown is true only on the frame of the press, so
		// that frame is skipped.
		if (tutorialLineRemoved && Input.touchCount == 0 && !Input.GetMouseButtonDown(0) && plane.transform.childCount > 0) {
			LineDrawn();
		}
	}

	public void UndoButtonPressed() {
		// Acts only once and only while the tutorial is running. Step flags are never reset here,
		// so a restarted tutorial skips steps already passed.
		if (!tutorialLineRemoved && PlayerPrefs.GetInt("TutorialDone") == 0) {
			fingerHint.SetActive(true);
			blinkingCircle1.SetActive(false);
			blockingPlane.SetActive(false); // Deactivating it allows the user to draw lines again
			infoText1.SetActive(false);
			infoText2.SetActive(true);
			StartCoroutine("WaitAndSetTutorialLineRemoved");
		}
	}
	
	IEnumerator WaitAndSetTutorialLineRemoved() {
		float t = Time.realtimeSinceStartup;
		// Waits 3 real seconds, so the wait ends even when timeScale is 0.
		while (t + 3 > Time.realtimeSinceStartup) {
			yield return null;
		}
		tutorialLineRemoved = true;
	}

	public void LineDrawn() {
		// Update keeps calling this until lineDrawn is set a second later, so several coroutines
		// may run. Only the first applies the changes.
		if (!lineDrawn && PlayerPrefs.GetInt("TutorialDone") == 0) {
			StartCoroutine("WaitAndSetLineDrawn");
		}
	}
	
	IEnumerator WaitAndSetLineDrawn() {
		float t = Time.realtimeSinceStartup;
		// Waits one real second before going on to the next step.
		while (t + 1 > Time.realtimeSinceStartup) {
			yield return null;
		}
		if (lineDrawn) {
			yield break;
		}
		lineDrawn = true;
		fingerHint.SetActive(false);
		blinkingCircle2.SetActive(true);
		infoText2.SetActive(false);
		infoText3.SetActive(true);
	}

	public void PlayButtonPressed() {
		// Hides the second circle on the first play press only.
		if (!blinkingCircleTwoRemoved && PlayerPrefs.GetInt("TutorialDone") == 0) {
			blinkingCircleTwoRemoved = true;
			blinkingCircle2.SetActive(false);
		}
	}
}
