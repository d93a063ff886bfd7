// The scene of level "BC1", built in code as the scene file would hold it: the example plays it, and the
// tests build their levels with it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level
{
	public readonly Sprite play = new Sprite(), stop = new Sprite(), draw = new Sprite(), delete = new Sprite();
	public readonly DrawingScript plane;
	public readonly LevelManager manager;
	public readonly ButtonPlayScript playButton;
	public readonly ButtonUndoScript undoButton;
	public readonly ButtonDrawDeleteScript drawDeleteButton;
	public readonly BallSpawnerScript spawner;
	public readonly GameObject goal;
	public readonly GameObject ended;
	public readonly BallScript sceneBall;

	/// <summary>
	/// Builds the scene and runs its first frame, with balls spawned a second apart and, when
	/// ballInScene, one frozen ball placed in the scene.
	/// </summary>
	public Level(int balls = 1, bool ballInScene = false)
	{
		SceneManager.LoadScene("BC1");
		plane = new GameObject("Plane", typeof(DrawingScript)) { tag = "PlaneTag" }.GetComponent<DrawingScript>();
		for (int i = 1; i <= 8; i++)
		{
			GameObject piece = new GameObject("Piece" + i);
			piece.SetActive(false);
			typeof(DrawingScript).GetField(i == 1 ? "line" : "line" + i).SetValue(plane, piece);
		}
		new GameObject("TextLineCount", typeof(Text));
		playButton = new GameObject("ButtonPlay", typeof(Image), typeof(Button), typeof(ButtonPlayScript)).GetComponent<ButtonPlayScript>();
		playButton.texturePlay = play;
		playButton.textureStop = stop;
		undoButton = new GameObject("ButtonUndo", typeof(Image), typeof(Button), typeof(ButtonUndoScript), typeof(ButtonUndoInteractableScript)).GetComponent<ButtonUndoScript>();
		drawDeleteButton = new GameObject("ButtonDrawDelete", typeof(Image), typeof(Button), typeof(ButtonDrawDeleteScript)).GetComponent<ButtonDrawDeleteScript>();
		drawDeleteButton.textureDraw = draw;
		drawDeleteButton.textureDelete = delete;
		GameObject ball = new GameObject("RedBall", typeof(BallScript), typeof(Rigidbody), typeof(SphereCollider)) { tag = "RedBall" };
		ball.GetComponent<BallScript>().goalTag = "RedGoal";
		ball.GetComponent<Rigidbody>().isKinematic = true;
		ball.GetComponent<Rigidbody>().useGravity = false;
		ball.SetActive(false);
		if (ballInScene)
			sceneBall = Object.Instantiate(ball, new Vector3(-3, 4, 0), Quaternion.identity).GetComponent<BallScript>();
		spawner = new GameObject("RedBallSpawner", typeof(BallSpawnerScript)) { tag = "RedBallSpawner" }.GetComponent<BallSpawnerScript>();
		spawner.ballPrefab = ball;
		spawner.numberOfBalls = balls;
		goal = new GameObject("RedGoal", typeof(BoxCollider)) { tag = "RedGoal" };
		ended = new GameObject("LevelEnded", typeof(ButtonContinueScript));
		ended.SetActive(false);
		manager = new GameObject("_LevelManagerObject", typeof(LevelManager)).GetComponent<LevelManager>();
		manager.buttonPlay = playButton.gameObject;
		manager.buttonDrawDelete = drawDeleteButton.gameObject;
		manager.levelEndedObject = ended;
		Host.Frame();
	}

	public string PiecesLeft { get { return GameObject.Find("TextLineCount").GetComponent<Text>().text; } }

	public BallScript[] Balls { get { return Object.FindObjectsOfType<BallScript>(); } }

	/// <summary>Clicks the plane, one click a frame.</summary>
	public void ClickPlane(int times)
	{
		for (int i = 0; i < times; i++)
		{
			plane.gameObject.SendMessage("OnMouseDown");
			Host.Frame();
		}
	}

	/// <summary>Sends every ball into the goal's trigger, as the physics would.</summary>
	public void ScoreAll()
	{
		foreach (BallScript ball in Balls)
			ball.gameObject.SendMessage("OnTriggerEnter", goal.GetComponent<Collider>());
	}
}
