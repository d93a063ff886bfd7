/*
 * Tests the intro spawner, the Play Games sign-in button and the plus-one button by building
 * objects, running `Host.Frame`, then checking what they produced. Saved `PlayerPrefs` keys link
 * the sign-in tests: `BC<level>` values and `AuthenticateUser` decide the sign-in state and which
 * achievement keys end up in the platform's `reported` list.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : HostTest
{
	[Fact]
	public void Intro()
	{
		GameObject ball = Prefab("Ball", "RedBall", typeof(BallScript), typeof(Rigidbody));
		// The ball starts kinematic, so the check that no ball is kinematic shows spawned balls
		// had this turned off.
		ball.GetComponent<Rigidbody>().isKinematic = true;
		IntroObjectSpawner intro = Make<IntroObjectSpawner>("Intro");
		intro.ballList = new() { ball };
		intro.portalList = new() { Prefab("Portal", "Untagged") };
		intro.gravityInverterList = new();
		intro.colorizerList = new();
		intro.wallerBallList = new();
		intro.bumperList = new();
		intro.blackHoleList = new();
		intro.maxPositionX = 10;
		intro.minPositionY = -5;
		intro.maxPositionY = 5;
		foreach (string colour in new[] { "Red", "Blue", "Yellow" })
		{
			BallSpawnerScript spawner = Make<BallSpawnerScript>(colour + "BallSpawner");
			spawner.ballPrefab = ball;
			// The spawners sit at x = 20, past the intro's `maxPositionX` of 10, so exactly three
			// balls at x = 20 mark the spawner balls.
			spawner.transform.position = new Vector3(20, 0, 0);
		}
		Make<StartSpawnerScript>("IntroSpawners");
		Host.Frame();

		BallScript[] balls = Object.FindObjectsOfType<BallScript>();
		Assert.Equal(3, balls.Count(b => b.transform.position.x == 20));
		// With three spawner balls, a total of 5 to 8 means the intro added between 2 and 5 balls.
		Assert.InRange(balls.Length, 5, 8);
		Assert.All(balls, b => Assert.False(b.GetComponent<Rigidbody>().isKinematic));
		Assert.All(balls.Where(b => b.transform.position.x < 20), b => Assert.True(b.transform.position.x <= 10 && b.transform.position.y >= -5 && b.transform.position.y <= 5));
		Assert.NotNull(GameObject.Find("Portal(Clone)"));
	}

	static GooglePlaySignInButton SignInButton()
	{
		GooglePlaySignInButton signIn = Make<GooglePlaySignInButton>("SignIn", typeof(Button), typeof(Image));
		signIn.noAdsButton = Make<Button>("NoAds");
		signIn.achievementsButton = Make<Button>("Achievements");
		signIn.myText = Make<Text>("Label");
		Host.Frame();
		return signIn;
	}

	/// <summary>
	/// Returns the keys of `reported` in their stored order; the cast throws if `Social.Active` is
	/// not a `PlayGamesPlatform`.
	/// </summary>
	static string[] Reported() { return ((PlayGamesPlatform)Social.Active).reported.Select(r => r.Key).ToArray(); }

	[Fact]
	public void PlayGames()
	{
		PlayerPrefs.SetInt("BC1", 2);
		GooglePlaySignInButton signIn = SignInButton();
		Assert.Equal(Color.red, signIn.GetComponent<Image>().color);
		Assert.False(signIn.achievementsButton.interactable || signIn.noAdsButton.interactable);

		// The same call toggles: the first signs in and sets `AuthenticateUser` to 1, and the
		// second signs out and sets it to 0.
		signIn.SignInOrOutNow();
		Host.Frame();
		Assert.Equal("Connected", signIn.myText.text);
		Assert.Equal(Color.green, signIn.GetComponent<Image>().color);
		Assert.True(signIn.achievementsButton.interactable && signIn.noAdsButton.interactable);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_1" }, Reported());
		Assert.Equal(1, PlayerPrefs.GetInt("AuthenticateUser"));

		signIn.SignInOrOutNow();
		Host.Frame();
		Assert.Equal("Disconnected", signIn.myText.text);
		Assert.Equal(Color.red, signIn.GetComponent<Image>().color);
		Assert.False(signIn.achievementsButton.interactable || signIn.noAdsButton.interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("AuthenticateUser"));
	}

	[Fact]
	public void AchievementsFollowLevelsDoneAfterAutomaticSignIn()
	{
		// Because `AuthenticateUser` is already 1, the button signs in without `SignInOrOutNow`.
		// With `BC1` = 3, `BC2` to `BC10` = 2 and `BC11` = 1, achievement IDs 1 and 2 are
		// expected.
		PlayerPrefs.SetInt("AuthenticateUser", 1);
		for (int level = 1; level <= 10; level++)
			PlayerPrefs.SetInt("BC" + level, level == 1 ? 3 : 2);
		PlayerPrefs.SetInt("BC11", 1);
		SignInButton();
		Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2" }, Reported());
	}

	[Fact]
	public void PlusOneButton()
	{
		PlusButtonsAPIExample controller = Make<PlusButtonsAPIExample>("Controller");
		CreateGooglePlusButton plusOne = Make<CreateGooglePlusButton>("PlusOne");
		plusOne.controller = controller.gameObject;
		plusOne.mainCamera = Make<Camera>("Camera");
		plusOne.transform.position = new Vector3(100, 200, 0);
		Host.Frame();
		AN_PlusButton button = controller.buttons.Single();
		// The y value is measured from the top of the screen, so a position of (100, 200) gives y
		// = `Screen.height` - 200.
		Assert.Equal((100, Screen.height - 200), (button.x, button.y));

		PlayerPrefs.SetInt("GooglePlusOnePressed", 1);
		Make<CreateGooglePlusButton>("PlusOne").controller = controller.gameObject;
		Host.Frame();
		// Once `GooglePlusOnePressed` is set, the second plus-one object adds no button.
		Assert.Single(controller.buttons);
	}
}
