/*
 * Checks the level map: buttons copied per act from a template button, star sprites chosen from
 * saved results, and act sliders that show progress toward each act's star requirement and lock
 * its levels until it is met. ActSlider builds the slider as a scene holds it, with its
 * requirement Text and lock Image as children, so GetComponentInChildren finds them. IsLocked
 * reads an act as locked when its lock image has a sprite. Results are saved under BC plus the
 * level number.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : HostTest
{
	/// <summary>
	/// Separate sprite objects, so Assert.Same and Equal can tell which one a script chose.
	/// </summary>
	readonly Sprite locked = new Sprite(), noStar = new Sprite(), oneStar = new Sprite(), threeStars = new Sprite();

	/// <summary>An act slider with its requirement text and lock image.</summary>
	GameObject ActSlider(string name, params GameObject[] buttonsToLock)
	{
		ApplySliderValues slider = Make<ApplySliderValues>(name, typeof(RectTransform), typeof(Slider), typeof(CloseLocked));
		slider.textObject = Make<Text>("Required").gameObject;
		slider.myButtonsToLock = buttonsToLock;
		slider.buttonLockedSprite = locked;
		slider.GetComponent<CloseLocked>().lockedObject = Make<Image>("Lock").gameObject;
		slider.GetComponent<CloseLocked>().lockedImage = locked;
		// The chained assignment parents both the requirement text and the lock object to the
		// slider.
		slider.textObject.transform.parent = slider.GetComponent<CloseLocked>().lockedObject.transform.parent = slider.transform;
		return slider.gameObject;
	}

	static bool IsLocked(GameObject slider) { return slider.GetComponentInChildren<CloseLocked>().lockedObject.GetComponent<Image>().sprite != null; }

	[Fact]
	public void LevelButtons()
	{
		LevelButtonCreator creator = Make<LevelButtonCreator>("Creator", typeof(RectTransform));
		ChooseStarSprite button = Make<ChooseStarSprite>("Level", typeof(RectTransform), typeof(Image), typeof(Button), typeof(LoadLevel));
		button.myImage = Make<Image>("Stars").gameObject;
		button.myImage.transform.parent = Make<Text>("Number").transform.parent = button.transform;
		button.noStar = noStar;
		button.oneStar = oneStar;
		button.threeStars = threeStars;
		creator.transformParent = new GameObject("Buttons");
		// Acts of 5, 5, 5 and 3 levels make 18 buttons, so Level18 exists and Level19 does not.
		creator._content = new LevelButtonCreator.MyContent
		{
			exampleButton = button.gameObject, exampleSlider = ActSlider("Slider"), starCountText = Make<Text>("StarCount").gameObject,
			levelCountPerAct = new[] { 5, 5, 5, 3 }, requiredStarsToUnlockAct = new[] { 0, 4, 20, 0 }, buttonSpritePerAct = new Sprite[0], levelNamingConvention = "BC"
		};
		// Results for levels 1 and 2 and the first level of acts two to four; level 1 (3) must
		// show three stars, level 2 (2) the one-star sprite and unsaved level 3 no star.
		foreach (var (level, value) in new[] { (1, 3), (2, 2), (6, 3), (11, 3), (16, 3) })
			PlayerPrefs.SetInt("BC" + level, value);
		Frames(2);

		Assert.Equal("7", creator._content.starCountText.GetComponent<Text>().text);
		GameObject first = GameObject.Find("Level1");
		Assert.Equal("BC1", first.GetComponent<LoadLevel>().levelName);
		Assert.Equal("1", first.GetComponentInChildren<Text>().text);
		Assert.Equal(new[] { threeStars, oneStar, noStar }, new[] { 1, 2, 3 }.Select(n => GameObject.Find("Level" + n).GetComponent<ChooseStarSprite>().myImage.GetComponent<Image>().sprite));
		Assert.NotNull(GameObject.Find("Level18"));
		Assert.Null(GameObject.Find("Level19"));
		// Only level 6 is expected to be playable; the first levels of acts three and four stay
		// locked, as do the sliders of acts two and three.
		Assert.Equal(new[] { true, false, false }, new[] { 6, 11, 16 }.Select(n => GameObject.Find("Level" + n).GetComponent<Button>().interactable));
		Assert.Equal(4, GameObject.Find("Act1").GetComponent<Slider>().value);
		Assert.Equal(new[] { false, true, true }, new[] { 1, 2, 3 }.Select(n => IsLocked(GameObject.Find("Act" + n))));
		// The template button is hidden once its copies are made.
		Assert.False(creator._content.exampleButton.activeSelf);
	}

	[Fact]
	public void ActUnlock()
	{
		Button[] buttons = { Make<Button>("Level3", typeof(Image)), Make<Button>("Level4", typeof(Image)) };
		LevelUnlocker unlocker = Make<LevelUnlocker>("Unlocker");
		unlocker.levelNamingConvention = "BC";
		unlocker.levelsPerAct = new List<int> { 2, 2 };
		unlocker.requiredStarsPerAct = new List<int> { 3, 10 };
		// Only the second act lists Level4 as a button to lock; Level3 is not listed and stays
		// interactable.
		unlocker._sliders = new List<GameObject> { ActSlider("Act1"), ActSlider("Act2", buttons[1].gameObject) };
		unlocker.totalStarText = Make<Text>("Total").gameObject;
		foreach (var (level, value) in new[] { (1, 3), (2, 1), (3, 2) })
			PlayerPrefs.SetInt("BC" + level, value);
		Host.Frame();

		Assert.Equal("4", unlocker.totalStarText.GetComponent<Text>().text);
		Assert.Equal(new[] { 3f, 4f }, unlocker._sliders.Select(s => s.GetComponent<Slider>().value));
		// The second act needs 10 stars, so its text shows 10, it stays locked and Level4 takes
		// the locked sprite.
		Assert.Equal("10", unlocker._sliders[1].GetComponentInChildren<Text>().text);
		Assert.Equal(new[] { false, true }, unlocker._sliders.Select(IsLocked));
		Assert.True(buttons[0].interactable);
		Assert.False(buttons[1].interactable);
		Assert.Same(locked, buttons[1].GetComponent<Image>().sprite);
	}
}
