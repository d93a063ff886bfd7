// The start: plays the host's part for level BC1, sending the clicks and triggers that a player and the
// physics would, and prints what the scripts show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		PlayerPrefs.SetInt("Orbs", 5);
		Level level = new Level(2);

		level.ClickPlane(2);
		Host.Frame();
		Console.WriteLine("Pieces left after two clicks: " + level.PiecesLeft);
		level.undoButton.UndoDrawing();
		Host.Frame();
		Host.Frame();
		Console.WriteLine("Pieces left after undo: " + level.PiecesLeft);

		level.playButton.PlayOrPause();
		for (int frame = 0; frame < 1000 && level.Balls.Length < level.spawner.numberOfBalls; frame++)
			Host.Frame();
		Console.WriteLine("Balls out: " + level.Balls.Length);
		level.ScoreAll();
		Host.Frame();
		Console.WriteLine("Level ended: " + level.manager.GetLevelEnded());
		Console.WriteLine("Stars saved under BC1: " + PlayerPrefs.GetInt("BC1"));
		Console.WriteLine("Orbs left: " + PlayerPrefs.GetInt("Orbs"));

		level.ended.SendMessage("OnMouseDown");
		Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
	}
}
