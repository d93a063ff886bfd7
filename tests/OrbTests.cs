/*
 * Checks the orb economy: a timer that refills orbs from a saved wall-clock timestamp, offers that
 * show when orbs run low, and the lives text with its colour and button states. The timestamp is
 * saved as separate OrbTime keys from year to second. Tests wait until early in a second before
 * reading DateTime.Now, so a second boundary cannot shift the expected countdown.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OrbTests : HostTest
{
	/// <summary>Waits for the first half of a wall-clock second, so a whole second is not crossed before the check.</summary>
	static void EarlyInSecond()
	{
		// Polls in 20 ms steps until the millisecond part is 500 or below.
		while (DateTime.Now.Millisecond > 500)
			Thread.Sleep(20);
	}

	/// <summary>Saves the orb timer's timestamp the given seconds back.</summary>
	static void SaveOrbTime(int secondsAgo)
	{
		EarlyInSecond();
		DateTime saved = DateTime.Now.AddSeconds(-secondsAgo);
		foreach (var (key, value) in new[] { ("Year", saved.Year), ("Month", saved.Month), ("Day", saved.Day), ("Hour", saved.Hour), ("Minute", saved.Minute), ("Second", saved.Second) })
			PlayerPrefs.SetInt("OrbTime" + key, value);
	}

	static Text Timer(int orbs, int maxOrbs)
	{
		PlayerPrefs.SetInt("Orbs", orbs);
		OrbTimer timer = Make<OrbTimer>("OrbTimer");
		timer.maxOrbs = maxOrbs;
		timer._timerText = Make<Text>("TimerText");
		Host.Frame();
		return timer._timerText;
	}

	[Fact]
	public void OrbRefill()
	{
		// One orb takes 900 seconds, the 15:00 a fresh clock shows: 2000 seconds give two orbs (27
		// to 29) with 200 over, and 900 − 200 = 700 seconds shows as 11:40.
		SaveOrbTime(2000);
		Text text = Timer(27, 30);
		Assert.Equal(29, PlayerPrefs.GetInt("Orbs"));
		Assert.Equal("11:40", text.text);
		Assert.True(text.enabled);
	}

	[Fact]
	public void OrbTimerStartsClockAndStopsAtCap()
	{
		EarlyInSecond();
		// With no saved time, the timer saves one and shows a full 15:00.
		Text text = Timer(3, 10);
		Assert.True(PlayerPrefs.HasKey("OrbTimeDay"));
		Assert.Equal("15:00", text.text);

		Host.Reset();
		// 9 of 10 plus a refill reaches the cap; over three further seconds the count stays at 10
		// and the timer text is hidden.
		SaveOrbTime(2000);
		text = Timer(9, 10);
		Assert.Equal(10, PlayerPrefs.GetInt("Orbs"));
		Frames(60, 0.05f);
		Assert.False(text.enabled);
		Assert.Equal(10, PlayerPrefs.GetInt("Orbs"));
	}

	[Fact]
	public void LowOrbOffers()
	{
		PlayerPrefs.SetInt("Orbs", 3);
		GameObject low = Make<SetActiveOnLowOrbCount>("Offer").gameObject;
		Host.Frame();
		Assert.True(low.activeSelf);
		PlayerPrefs.SetInt("Orbs", 10);
		GameObject enough = Make<SetActiveOnLowOrbCount>("Offer").gameObject;
		Host.Frame();
		Assert.False(enough.activeSelf);

		// Offers are random, so bounds are wide: more than 55 of 100 show at 0 orbs, 26 to 54 at
		// 12, fewer than 20 at 30.
		Assert.True(Shown(0) > 55);
		Assert.True(Shown(12) is > 25 and < 55);
		Assert.True(Shown(30) < 20);
	}

	/// <summary>How many of 100 offers SetActiveOnFewerOrbs shows with these orbs out of 30.</summary>
	static int Shown(int orbs)
	{
		PlayerPrefs.SetInt("Orbs", orbs);
		GameObject[] offers = Enumerable.Range(0, 100).Select(i => Make<SetActiveOnFewerOrbs>("Offer").gameObject).ToArray();
		foreach (GameObject offer in offers)
			offer.GetComponent<SetActiveOnFewerOrbs>().maxOrbs = 30;
		Host.Frame();
		return offers.Count(o => o.activeSelf);
	}

	static LivesText Lives(int orbs)
	{
		PlayerPrefs.SetInt("Orbs", orbs);
		LivesText lives = Make<LivesText>("Lives", typeof(Text));
		lives.redColor = Color.red;
		lives.yellowColor = Color.yellow;
		lives.greenColor = Color.green;
		return lives;
	}

	[Fact]
	public void OrbDisplay()
	{
		LivesText lives = Lives(12);
		lives.startButton = Make<Button>("Start");
		lives.undoButton = Make<Button>("Undo");
		Host.Frame();
		Text text = lives.GetComponent<Text>();
		Assert.Equal("12", text.text);
		Assert.True(lives.startButton.interactable);
		// The orb check runs once a second, not every frame.
		lives.startButton.interactable = false;
		Frames(10);
		Assert.False(lives.startButton.interactable);

		// The lives text is expected to read 11 one frame after Orbs is set to 0.
		PlayerPrefs.SetInt("Orbs", 0);
		Host.Frame();
		Assert.Equal("11", text.text);
		// After three more seconds the text reads 0 in red and both buttons are disabled.
		Frames(60, 0.05f);
		Assert.Equal("0", text.text);
		Assert.Equal(Color.red, text.color);
		Assert.False(lives.startButton.interactable || lives.undoButton.interactable);
	}

	[Fact]
	public void OrbColourBands()
	{
		// Checks the band edges: 5 is red, 6 and 10 yellow, 11 green.
		foreach (var (orbs, colour) in new[] { (5, Color.red), (6, Color.yellow), (10, Color.yellow), (11, Color.green) })
		{
			LivesText lives = Lives(orbs);
			Host.Frame();
			Assert.Equal(colour, lives.GetComponent<Text>().color);
		}
	}
}
