/*
 * Checks the pieces a level holds: portals, switches with their walls and lines, the ball that
 * draws walls, rotating, timed and spawning objects, and the black hole. Contacts are not
 * simulated, so tests send OnTriggerEnter and OnTriggerExit with a collider through SendMessage,
 * and move time with Host.Frame and its seconds per frame. Ball makes a bare collider with the
 * given tag to act as the entering object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests : HostTest
{
	static Collider Ball(string tag) { return new GameObject("Ball", typeof(SphereCollider)) { tag = tag }.GetComponent<Collider>(); }

	[Fact]
	public void Portals()
	{
		PortalScript a = Make<PortalScript>("PortalA", typeof(AudioSource)), b = Make<PortalScript>("PortalB", typeof(AudioSource));
		a.otherPortal = b.gameObject;
		b.otherPortal = a.gameObject;
		a.BallTag = b.BallTag = "RedBall";
		b.transform.position = new Vector3(5, 0, 0);
		Collider red = Ball("RedBall"), blue = Ball("BlueBall");
		Host.Frame();
		// Only a ball with the portal's BallTag is sent through: blue stays at the origin and red
		// moves to portal B.
		a.gameObject.SendMessage("OnTriggerEnter", blue);
		a.gameObject.SendMessage("OnTriggerEnter", red);
		Assert.Equal(new Vector3(0, 0, 0), blue.transform.position);
		Assert.Equal(new Vector3(5, 0, 0), red.transform.position);
		// Arriving at B does not send red straight back; it must leave B first, and then entering
		// B takes it to A.
		b.gameObject.SendMessage("OnTriggerEnter", red);
		Assert.Equal(new Vector3(5, 0, 0), red.transform.position);
		b.gameObject.SendMessage("OnTriggerExit", red);
		b.gameObject.SendMessage("OnTriggerEnter", red);
		Assert.Equal(new Vector3(0, 0, 0), red.transform.position);

		PortalFlashScript flash = Make<PortalFlashScript>("Flash", typeof(MeshRenderer));
		// The flash starts fully clear, is at the target and past half alpha after 0.15 seconds,
		// and is destroyed within another second.
		flash.SetTarget(b.gameObject);
		Assert.Equal(0, flash.GetComponent<Renderer>().material.color.a);
		Frames(3, 0.05f);
		Assert.Equal(b.transform.position, flash.transform.position);
		Assert.True(flash.GetComponent<Renderer>().material.color.a > 0.5f);
		Frames(20, 0.05f);
		Assert.False(flash);
	}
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
		// The ball carries the tag the switch's tagger listens for.
		Collider ball = new GameObject("Ball", typeof(SphereCollider)) { tag = "RedBall", layer = 12 }.GetComponent<Collider>();
		Host.Frame();
		LineRenderer drawn = line.GetComponent<LineRenderer>();
		// The line's fifth point is at the wall's position with z 0.9, and the line starts clear.
		Assert.Equal(new Vector3(4, 0, 0.9f), drawn.GetPosition(4));
		Assert.Equal(0, drawn.material.color.a);

		// A hit blinks the switch red; three seconds later it is white again, the wall's collider
		// is off and the wall clear, and the line is fully visible.
		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Assert.Equal(Color.red, button.GetComponent<SpriteRenderer>().color);
		Frames(30, 0.1f);
		Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, wall.GetComponent<MeshRenderer>().material.color.a);
		Assert.Equal(1, drawn.material.color.a);

		// After ResetWall a second hit leaves the wall standing, and it comes down again only
		// after ResetSwitch.
		wall.ResetWall();
		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(30, 0.1f);
		Assert.True(wall.GetComponent<BoxCollider>().enabled);
		button.ResetSwitch();
		button.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(30, 0.1f);
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void WallerBall()
	{
		WallerBallScript ball = Make<WallerBallScript>("WallerBall", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer));
		DrawLineWallerBallScript drawer = Make<DrawLineWallerBallScript>("LineDrawer", typeof(LineRenderer));
		drawer.myBall = ball.gameObject;
		ball.myLineDrawer = drawer.gameObject;
		// Frames of one second each, with the ball stepping one unit at a time, leave three
		// segments, the first centred at 1.5 between positions 1 and 2; each is tagged Wall on
		// layer 8.
		Host.Frame(1);
		for (int x = 1; x <= 4; x++)
		{
			ball.transform.position = new Vector3(x, 0, 0);
			Host.Frame(1);
		}
		Assert.Equal(3, drawer.transform.childCount);
		Assert.Equal(new Vector3(1.5f, 0, 0), drawer.transform.GetChild(0).position);
		Assert.All(drawer.transform.Cast<Transform>(), segment => Assert.True(segment.CompareTag("Wall") && segment.gameObject.layer == 8));

		// Reverting gravity turns off gravity and gives an upward speed of 9.81, the size of
		// Physics.gravity; resetBall puts the ball back at rest at the origin with gravity on and
		// removes every segment.
		ball.revertGravity();
		Host.Frame();
		Assert.False(ball.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(9.81f, ball.GetComponent<Rigidbody>().velocity.y, 3);
		ball.resetBall();
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 0), ball.transform.position);
		Assert.Equal(new Vector3(0, 0, 0), ball.GetComponent<Rigidbody>().velocity);
		Assert.True(ball.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0, drawer.transform.childCount);
		// setGravityToReverted(true) turns gravity off at once, with no frame in between.
		ball.setGravityToReverted(true);
		Assert.False(ball.GetComponent<Rigidbody>().useGravity);
	}

	[Fact]
	public void MovingAndTimedObjects()
	{
		BehaviourRotatesAround spinner = Make<BehaviourRotatesAround>("Spinner"), waiting = Make<BehaviourRotatesAround>("Waiting");
		spinner.rotatesFromBeginning = true;
		spinner.rotationVector = waiting.rotationVector = new Vector3(0, 0, 10);
		PortalScript portal = Make<PortalScript>("Portal");
		RemoveWallScript wall = Make<RemoveWallScript>("Wall");
		WaitAndDestroyObject timed = Make<WaitAndDestroyObject>("Timed");
		SpawnObjectScript spawner = Make<SpawnObjectScript>("StarSpawner", typeof(MeshRenderer));
		spawner.minTimer = 1;
		spawner.maxTimer = 2;
		StarScript star = Make<StarScript>("Star", typeof(MeshRenderer), typeof(AudioSource));
		SortingOrderUpdate sorted = Make<SortingOrderUpdate>("Sorted", typeof(SpriteRenderer)), bare = Make<SortingOrderUpdate>("Bare");
		sorted.SortingOrder = 2.7f;
		// In half a second the spinner turns its full 10 degrees and the portal 3; sortingOrder
		// 2.7 becomes 2, and a SortingOrderUpdate with no renderer removes itself.
		Host.Frame(0.5f);
		Assert.Equal(Quaternion.Euler(0, 0, 10), spinner.transform.rotation);
		Assert.Equal(Quaternion.identity, waiting.transform.rotation);
		Assert.Equal(Quaternion.Euler(0, 0, 3), portal.transform.rotation);
		Assert.Equal(2, sorted.GetComponent<Renderer>().sortingOrder);
		Assert.Null(bare.GetComponent<SortingOrderUpdate>());
		// Spawner and star start clear; the star is past 0.2 alpha 0.1 seconds later.
		Assert.Equal(0, spawner.GetComponent<Renderer>().material.color.a);
		Assert.Equal(0, star.GetComponent<Renderer>().material.color.a);
		Host.Frame(0.1f);
		Assert.True(star.GetComponent<Renderer>().material.color.a > 0.2f);

		// The waiting rotator turns only after a Player-tagged ball touches it.
		waiting.gameObject.SendMessage("OnTriggerEnter", Ball("Player"));
		Host.Frame(0.5f);
		Assert.Equal(Quaternion.Euler(0, 0, 10), waiting.transform.rotation);
		Assert.True(wall && timed);
		Assert.Equal(0, spawner.transform.childCount);

		// After four more seconds the wall, the timed object and the star are gone, and the
		// spawner holds a Star clone and is fully visible.
		Frames(8, 0.5f);
		Assert.False(wall || timed || star);
		Assert.Equal("Star(Clone)", spawner.transform.GetChild(0).name);
		Assert.Equal(1, spawner.GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void BlackHole()
	{
		BlackHoleScript hole = new GameObject("BlackHole", typeof(BlackHoleScript)) { tag = "BlackHole" }.GetComponent<BlackHoleScript>();
		hole.pullForce = 2;
		// A pull force of 2 from a hole 5 units above is expected to give the level's only ball a
		// velocity of (0, 2, 0) after one frame.
		hole.transform.position = new Vector3(0, 5, 0);
		Level level = new Level(2);
		level.playButton.PlayOrPause();
		Host.Frame();
		Assert.Equal(new Vector3(0, 2, 0), level.Balls.Single().GetComponent<Rigidbody>().velocity);
	}
}
