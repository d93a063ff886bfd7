/*
 * Drives a level through its buttons and checks what the player sees and what is saved: pieces
 * placed on the plane, undo, draw and delete mode, starting and stopping a run, finishing, moving
 * between levels, the help button and the tutorial. Each test builds a new Level on the host that
 * the HostTest constructor clears. It acts through the level's button scripts, then calls
 * Host.Frame so the scripts' per-frame work runs before the assertions. Results are read back from
 * PlayerPrefs keys such as BC1, Orbs, AdsCounter and LastLevel.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
	[Fact]
	public void PlacePieces()
	{
		Level level = new Level();
		// Four clicks with the default allowance are expected to place only three pieces and leave
		// "0", so a click past the allowance places nothing.
		level.ClickPlane(4);
		Assert.Equal(3, level.plane.transform.childCount);
		// Every piece must be a clone of one of the prefabs Piece1 to Piece8.
		Assert.All(level.plane.transform.Cast<Transform>(), piece => Assert.Matches(@"^Piece[1-8]\(Clone\)$", piece.name));
		Assert.Equal("0", level.PiecesLeft);
	}

	[Fact]
	public void PiecesComeFromAllEightPrefabsAndNotInDeleteModeOrDuringARun()
	{
		Level level = new Level();
		// Raising maxLines to 100 lets all 80 clicks place a piece, and the test expects the clone
		// names to cover all eight prefabs.
		level.plane.maxLines = 100;
		level.ClickPlane(80);
		Assert.Equal(8, level.plane.transform.Cast<Transform>().Select(piece => piece.name).Distinct().Count());

		// A click in delete mode and a click during a run must both add nothing, so the count
		// stays at 80; the second DrawDelete returns to draw mode before play is pressed.
		level.drawDeleteButton.DrawDelete();
		level.ClickPlane(1);
		level.drawDeleteButton.DrawDelete();
		level.playButton.PlayOrPause();
		level.ClickPlane(1);
		Assert.Equal(80, level.plane.transform.childCount);
	}

	[Fact]
	public void Undo()
	{
		Level level = new Level();
		Button undo = level.undoButton.GetComponent<Button>();
		// Undo is disabled while there is nothing to undo and becomes interactable once a piece is
		// placed.
		Assert.False(undo.interactable);
		level.ClickPlane(2);
		Assert.True(undo.interactable);
		Transform first = level.plane.transform.GetChild(0);

		// Undoing during a run is expected to stop it: after a frame the game is halted at time
		// scale 0, the play sprite is back and only the first piece is left.
		level.playButton.PlayOrPause();
		level.undoButton.UndoDrawing();
		Host.Frame();
		Assert.False(level.plane.IsGameRunning());
		Assert.Equal(0, Time.timeScale);
		Assert.Same(level.play, SpriteOf(level.playButton));
		Assert.Same(first, level.plane.transform.Cast<Transform>().Single());

		// Undoing the last piece disables the button again; two frames run before the check.
		level.undoButton.UndoDrawing();
		Frames(2);
		Assert.False(undo.interactable);
	}

	[Fact]
	public void DrawDeleteMode()
	{
		Level level = new Level();
		// Each press flips between delete and draw mode and swaps the button's sprite to match.
		level.drawDeleteButton.DrawDelete();
		Assert.True(level.plane.IsDeletingLines());
		Assert.Same(level.delete, SpriteOf(level.drawDeleteButton));
		level.drawDeleteButton.DrawDelete();
		Assert.False(level.plane.IsDeletingLines());
		Assert.Same(level.draw, SpriteOf(level.drawDeleteButton));
	}

	[Fact]
	public void RunAndStop()
	{
		Level level = new Level(1, true);
		// With 5 orbs saved, starting the run is expected to spend one and add one to AdsCounter.
		PlayerPrefs.SetInt("Orbs", 5);
		level.playButton.PlayOrPause();
		Host.Frame();
		// The run spawns a ball next to the placed sceneBall; the spawned ball must fall freely,
		// and the game runs at time scale 1.5.
		Rigidbody ball = level.Balls.Single(spawned => spawned != level.sceneBall).GetComponent<Rigidbody>();
		Assert.False(ball.isKinematic);
		Assert.True(ball.useGravity);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("Orbs"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsCounter"));
		Assert.Same(level.stop, SpriteOf(level.playButton));
		Rigidbody placed = level.sceneBall.GetComponent<Rigidbody>();
		Assert.False(placed.isKinematic);
		// The placed ball is moved and given velocity before stopping, so the checks below show
		// that stopping returns it to (-3, 4, 0), at rest, kinematic and without gravity, while
		// the spawned ball is destroyed.
		level.sceneBall.transform.position = new Vector3(0, 0, 0);
		placed.velocity = new Vector3(0, -1, 0);
		level.ScoreAll();

		level.playButton.PlayOrPause();
		Host.Frame();
		// Assert.False on the object checks that it was destroyed.
		Assert.False(ball);
		Assert.Equal(0, Time.timeScale);
		Assert.Same(level.play, SpriteOf(level.playButton));
		Assert.True(placed);
		Assert.Equal(new Vector3(-3, 4, 0), placed.transform.position);
		Assert.Equal(new Vector3(0, 0, 0), placed.velocity);
		Assert.True(placed.isKinematic && !placed.useGravity);

		level.playButton.PlayOrPause();
		Host.Frame();
		// In a second run one ball entering the goal is not enough: both balls remain and the
		// level is not over.
		level.Balls.Single(spawned => spawned != level.sceneBall).gameObject.SendMessage("OnTriggerEnter", level.goal.GetComponent<Collider>());
		Host.Frame();
		Assert.Equal(2, level.Balls.Length);
		Assert.False(level.manager.GetLevelEnded());
	}

	[Fact]
	public void FinishLevel()
	{
		Level level = new Level();
		level.ClickPlane(1);
		level.playButton.PlayOrPause();
		Host.Frame();
		// Scoring every ball ends level 1 with 3 saved under BC1 and the ended panel shown;
		// pressing play afterwards still starts a new run at 1.5.
		level.ScoreAll();
		Host.Frame();
		Assert.True(level.manager.GetLevelEnded());
		Assert.Equal(3, PlayerPrefs.GetInt("BC1"));
		Assert.True(level.ended.activeSelf);

		level.playButton.PlayOrPause();
		Host.Frame();
		Assert.True(level.plane.IsGameRunning());
		Assert.Equal(1.5f, Time.timeScale);
	}

	[Fact]
	public void LevelEndsOnlyWithEveryBallInAndKeepsTheBetterResult()
	{
		// A result of 3 is saved beforehand so the test can check that a weaker finish does not
		// lower it.
		PlayerPrefs.SetInt("BC1", 3);
		Level level = new Level(2);
		level.ClickPlane(2);
		// A WallerBall in the scene must also report being in the goal before the level can end.
		WallerBallScript wallerBall = Make<WallerBallScript>("WallerBall");
		level.playButton.PlayOrPause();
		Host.Frame();
		level.ScoreAll();
		Host.Frame();
		Assert.False(level.manager.GetLevelEnded());
		Frames(40);
		Assert.Equal(2, level.Balls.Length);
		Assert.False(level.manager.GetLevelEnded());
		Assert.Equal(0, PlayerPrefs.GetInt("Orbs"));

		wallerBall.setIsInGoal(false);
		level.ScoreAll();
		Host.Frame();
		Assert.False(level.manager.GetLevelEnded());
		// The level ends only once the WallerBall is in the goal; the bonus then reads 2, and the
		// saved 3 is kept.
		wallerBall.setIsInGoal(true);
		Host.Frame();
		Assert.True(level.manager.GetLevelEnded());
		Assert.Equal(2, level.plane.GetCurrentBonus());
		Assert.Equal(3, PlayerPrefs.GetInt("BC1"));
	}

	[Fact]
	public void LevelNavigation()
	{
		Level level = new Level();
		Assert.Equal("BC1", PlayerPrefs.GetString("LastLevel"));
		// With levelNumber 5, Next loads BC6, Previous loads BC4 and clicking the active ended
		// panel loads BC6; building the level saved BC1 as LastLevel.
		level.manager.levelNumber = 5;
		Make<ButtonNextLevelScript>("Next").NextLevel();
		Assert.Equal("BC6", SceneManager.GetActiveScene().name);
		Make<ButtonPreviousScript>("Previous").gameObject.SendMessage("OnMouseDown");
		Assert.Equal("BC4", SceneManager.GetActiveScene().name);
		level.ended.SetActive(true);
		level.ended.SendMessage("OnMouseDown");
		Assert.Equal("BC6", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void HelpButton()
	{
		Button help = Make<Button>("Help", typeof(HelpButton));
		// Help is usable only while time is stopped at scale 0, and is disabled at 1.5.
		Time.timeScale = 0;
		Host.Frame();
		Assert.True(help.interactable);
		Time.timeScale = 1.5f;
		Host.Frame();
		Assert.False(help.interactable);
	}

	[Fact]
	public void Tutorial()
	{
		Level level = new Level();
		TutorialManager tutorial = StartTutorial(level);
		Assert.True(tutorial.infoText1.activeSelf && tutorial.blinkingCircle1.activeSelf && tutorial.blockingPlane.activeSelf);
		Assert.Same(level.plane.transform, tutorial.tutorialLine.transform.parent);

		level.undoButton.UndoDrawing();
		tutorial.UndoButtonPressed();
		Frames(40, 0.1f);
		Assert.True(tutorial.infoText2.activeSelf && tutorial.fingerHint.activeSelf);
		Assert.False(tutorial.infoText1.activeSelf || tutorial.blockingPlane.activeSelf);

		level.ClickPlane(1);
		Frames(15, 0.1f);
		Assert.True(tutorial.infoText3.activeSelf && tutorial.blinkingCircle2.activeSelf);
		Assert.False(tutorial.fingerHint.activeSelf);
		tutorial.PlayButtonPressed();
		Frames(30, 0.1f);
		Assert.False(tutorial.blinkingCircle2.activeSelf);

		// With BC1 already saved, the tutorial does not show its first text and records
		// TutorialDone as 1.
		Host.Reset();
		PlayerPrefs.SetInt("BC1", 2);
		tutorial = StartTutorial(new Level());
		Assert.False(tutorial.infoText1.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
	}

	/// <summary>
	/// Sets every public field of TutorialManager to a new inactive GameObject named after the
	/// field, then points plane at the level's plane and runs one frame so the tutorial starts. The
	/// cast on each field requires all of its public fields to be GameObject.
	/// </summary>
	static TutorialManager StartTutorial(Level level)
	{
		TutorialManager tutorial = Make<TutorialManager>("Tutorial");
		foreach (FieldInfo field in typeof(TutorialManager).GetFields())
		{
			field.SetValue(tutorial, new GameObject(field.Name));
			((GameObject)field.GetValue(tutorial)).SetActive(false);
		}
		tutorial.plane = level.plane.gameObject;
		Host.Frame();
		return tutorial;
	}
}
