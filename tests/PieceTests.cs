using UnityEngine;
using Xunit;

public class PieceTests : HostTest
{
	[Fact]
	public void Switches()
	{
		Time.timeScale = 1;
		SwitchWall wall = Make<SwitchWall>("Wall", typeof(MeshRenderer), typeof(BoxCollider), typeof(SpawnObjectScript));
		wall.GetComponent<SpawnObjectScript>().minTimer = wall.GetComponent<SpawnObjectScript>().maxTimer = 100;
		wall.transform.position = new Vector3(4, 0, 0);
		SwitchButton button = Make<SwitchButton>("Switch", typeof(SpriteRenderer), typeof(AudioSource));
		button.myWall = wall.gameObject;
		button.tagger = "RedBall";
		button._blinkColor = Color.red;
		SwitchLineRenderer line = Make<SwitchLineRenderer>("Line", typeof(LineRenderer));
		line.switchObject = button.gameObject;
		line.wallObject = wall.gameObject;
		Collider ball = new GameObject("Ball", typeof(SphereCollider)) { tag = "RedBall", layer = 12 }.GetComponent<Collider>();
		Host.Frame();
		LineRenderer drawn = line.GetComponent<LineRenderer>();
		Assert.Equal(new Vector3(4, 0, 0.9f), drawn.GetPosition(4));
		Assert.Equal(0, drawn.material.color.a);

		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Assert.Equal(Color.red, button.GetComponent<SpriteRenderer>().color);
		Frames(30, 0.1f);
		Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, wall.GetComponent<MeshRenderer>().material.color.a);
		Assert.Equal(1, drawn.material.color.a);

		wall.ResetWall();
		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(30, 0.1f);
		Assert.True(wall.GetComponent<BoxCollider>().enabled);
		button.ResetSwitch();
		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(30, 0.1f);
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
	}
}
