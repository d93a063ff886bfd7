using UnityEngine;

/// <summary>
/// Runs one level "levelNamingConvention + levelNumber": ends it once every ball, those still to be
/// spawned too, is in its goal, saves the stars, switches the button sprites, and loads the next or
/// previous level.
/// </summary>
public class LevelManager : MonoBehaviour {

	public string levelNamingConvention = "BC";
	public int levelNumber = 1;
	public GameObject buttonPlay;
	public GameObject buttonDrawDelete;
	public GameObject levelEndedObject;
	private DrawingScript plane;
	private bool levelEnded = false;
	private BallScript[] sceneBalls;
	private int ballsInLevel;

	// Use this for initialization
	void Start () {
		plane = GameObject.Find("Plane").GetComponent<DrawingScript>();
		sceneBalls = FindObjectsOfType<BallScript>();
		ballsInLevel = sceneBalls.Length;
		foreach (BallSpawnerScript spawner in FindObjectsOfType<BallSpawnerScript>()) {
			ballsInLevel += spawner.numberOfBalls;
		}
		PlayerPrefs.SetString("LastLevel", levelNamingConvention + levelNumber);
	}

	// Update is called once per frame
	void Update () {
		if (levelEnded || !plane.IsGameRunning()) {
			return;
		}
		BallScript[] balls = FindObjectsOfType<BallScript>();
		if (balls.Length == 0 || balls.Length < ballsInLevel) {
			return;
		}
		foreach (BallScript ball in balls) {
			if (!ball.isInGoal()) {
				return;
			}
		}
		foreach (WallerBallScript wallerBall in FindObjectsOfType<WallerBallScript>()) {
			if (!wallerBall.isInGoal()) {
				return;
			}
		}
		levelEnded = true;
		// A replay keeps the better result.
		string levelName = levelNamingConvention + levelNumber;
		int bonus = plane.GetCurrentBonus();
		if (bonus > PlayerPrefs.GetInt(levelName)) {
			PlayerPrefs.SetInt(levelName, bonus);
		}
		levelEndedObject.SetActive(true);
	}

	public bool GetLevelEnded () {
		return levelEnded;
	}

	public void startNextLevel () {
		Application.LoadLevel(levelNamingConvention + (levelNumber + 1));
	}

	public void startPreviousLevel () {
		Application.LoadLevel(levelNamingConvention + (levelNumber - 1));
	}

	/// <summary>
	/// Runs before the plane switches mode, so the button shows the sprite of the mode after the click.
	/// </summary>
	public void switchButtonTextureRemoveDraw () {
		buttonDrawDelete.GetComponent<ButtonDrawDeleteScript>().SetMyTexture(plane.IsDeletingLines());
	}

	public void switchButtonTextureStartStop () {
		buttonPlay.GetComponent<ButtonPlayScript>().SetMyTexture(!plane.IsGameRunning());
	}

	public void undoLastLine () {
		if (plane.IsGameRunning()) {
			plane.StartOrStopGame();
		}
		plane.RemoveLastLine();
	}

	/// <summary>
	/// Puts waller balls, switches, switch walls and the scene's balls back, destroys the spawned balls,
	/// and removes the placed pieces when removeLines.
	/// </summary>
	public void resetLevel (bool removeLines) {
		foreach (WallerBallScript wallerBall in FindObjectsOfType<WallerBallScript>()) {
			wallerBall.resetBall();
		}
		foreach (SwitchButton switchButton in FindObjectsOfType<SwitchButton>()) {
			switchButton.ResetSwitch();
		}
		foreach (SwitchWall switchWall in FindObjectsOfType<SwitchWall>()) {
			switchWall.ResetWall();
		}
		foreach (BallScript ball in FindObjectsOfType<BallScript>()) {
			if (System.Array.IndexOf(sceneBalls, ball) < 0) {
				Destroy(ball.gameObject);
			}
		}
		foreach (BallScript ball in sceneBalls) {
			ball.resetBall();
		}
		if (removeLines) {
			plane.ResetLines();
		}
	}
}
