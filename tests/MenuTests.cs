/*
 * Checks the menu scripts against the engine services: a scene load is read back as the active
 * scene's name, Quit and OpenURL as values the host reads, and settings through PlayerPrefs. Each
 * test makes the button or loader it needs and runs a frame so its start-up code runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	[Fact]
	public void Continue()
	{
		LoadLastLevel button = Make<LoadLastLevel>("Play");
		button.alternativeLevel = "BC1";
		Text label = Make<Text>("Label");
		label.transform.parent = button.transform;
		// With LastLevel saved, the label reads Continue and the button loads that level; after
		// prefs are cleared it falls back to alternativeLevel.
		PlayerPrefs.SetString("LastLevel", "BC7");
		Host.Frame();
		Assert.Equal("Continue", label.text);
		button.LoadLastLevelNow();
		Assert.Equal("BC7", Scene);
		PlayerPrefs.DeleteAll();
		button.LoadLastLevelNow();
		Assert.Equal("BC1", Scene);
	}

	[Fact]
	public void LoadALevel()
	{
		Make<LoadLevel>("Button").levelName = "Map";
		GameObject.Find("Button").GetComponent<LoadLevel>().LoadLevelNow();
		Assert.Equal("Map", Scene);

		// AsyncOperation.Advance raises progress by 0.25 up to 0.9 before switching scene, so five
		// frames show a partial percentage with Map still active, and 100 frames finish the load
		// at 100%.
		LoadLevelAsync loader = Make<LoadLevelAsync>("Loader");
		loader.levelName = "BC3";
		loader.indicationSlider = Make<Slider>("Bar");
		loader.loadingText = Make<Text>("Loading");
		Frames(5);
		Assert.Matches("^Loading: [1-9][0-9]?%$", loader.loadingText.text);
		Assert.Equal("Map", Scene);
		Frames(100);
		Assert.Equal("BC3", Scene);
		Assert.Equal(1, loader.indicationSlider.value);
		Assert.Equal("Loading: 100%", loader.loadingText.text);
	}

	[Fact]
	public void BackAndQuit()
	{
		Make<ChangeSceneOnBackspace>("Back").sceneNameToGoTo = "Menu";
		Make<ExitApplication>("Exit");
		Host.Frame();
		Assert.False(Application.quitRequested);
		// Holding Escape both goes back to Menu and requests quit, since both scripts are in the
		// scene.
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Assert.Equal("Menu", Scene);
		Assert.True(Application.quitRequested);

		// Reset clears quitRequested so the quit button is checked on its own.
		Host.Reset();
		Make<ExitApplicationButton>("Quit").QuitNow();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MapPosition()
	{
		// Only y comes from the saved MapPosY; x and z keep the values set below.
		PlayerPrefs.SetFloat("MapPosY", -40);
		Transform map = Make<LoadMapPosition>("Map").transform;
		map.position = new Vector3(3, 0, 1);
		Host.Frame();
		Assert.Equal(new Vector3(3, -40, 1), map.position);
	}

	[Fact]
	public void TutorialVideo()
	{
		OpenTutorialVideo video = Make<OpenTutorialVideo>("Video");
		video.videoURL = "https://example.org/tutorial";
		video.OpenVideo();
		Assert.Equal("https://example.org/tutorial", Application.openedURL);
	}

	[Fact]
	public void ResetProgress()
	{
		PlayerPrefs.SetInt("BC1", 3);
		PlayerPrefs.SetString("LastLevel", "BC2");
		Make<DeletePlayerPrefs>("Reset");
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("BC1") || PlayerPrefs.HasKey("LastLevel"));
	}

	[Fact]
	public void Sound()
	{
		// SoundOn 1 sets the global volume to 1, SoundOn 0 sets it to 0.
		PlayerPrefs.SetInt("SoundOn", 1);
		Make<CheckSoundOnOff>("Sound");
		Host.Frame();
		Assert.Equal(1, AudioListener.volume);
		PlayerPrefs.SetInt("SoundOn", 0);
		Make<CheckSoundOnOff>("Sound");
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void AdsPanel()
	{
		AdsPanelAnimator panel = Make<AdsPanelAnimator>("AdsPanel", typeof(Animator));
		Animator animator = panel.GetComponent<Animator>();
		// With Ads at 1 the panel opens; with Ads at 0 it stays closed.
		PlayerPrefs.SetInt("Ads", 1);
		Host.Frame();
		panel.OpenPanel();
		Host.Frame();
		Assert.True(animator.GetBool("panelOpen"));
		panel.ClosePanel();
		Assert.False(animator.GetBool("panelOpen"));

		PlayerPrefs.SetInt("Ads", 0);
		panel.OpenPanel();
		Host.Frame();
		Assert.False(animator.GetBool("panelOpen"));
	}
}
