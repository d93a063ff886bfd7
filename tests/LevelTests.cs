using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
	[Fact]
	public void RunAndStop()
	{
		Level level = new Level();
		PlayerPrefs.SetInt("Orbs", 5);
		level.playButton.PlayOrPause();
		Host.Frame();
		Rigidbody ball = level.Balls.Single().GetComponent<Rigidbody>();
		Assert.False(ball.isKinematic);
		Assert.True(ball.useGravity);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("Orbs"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsCounter"));
		Assert.Same(level.stop, SpriteOf(level.playButton));

		level.playButton.PlayOrPause();
		Host.Frame();
		Assert.False(ball);
		Assert.Equal(0, Time.timeScale);
		Assert.Same(level.play, SpriteOf(level.playButton));
	}
}
