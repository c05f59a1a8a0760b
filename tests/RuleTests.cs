/*
 * Checks the saved-preference, timer and fuel rules by driving scenes through Program commands
 * from the fresh launch that Play sets up, then reading preferences, found objects, timer text and
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the features rest on.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// Find's result is used directly, so the named button must exist.
	/// </summary>
	static bool Tappable(string name) { return Find(name).GetComponent<Button>().interactable; }

	[Fact]
	public void LevelFlagsAreInvertedAndAMissingKeyIsLocked()
	{
		Do("load LevelSelection", "wait 0.1");
		Assert.False(Tappable("Level2"));
		StartLevel(2);
		Do("tap Ok", "finish", "tap LevelSelection", "wait 0.1");
		// Finishing level 2 writes 0 for level 3, and 0 means unlocked, while level 4 has no key
		// and stays locked.
		Assert.Equal(0, Pref("level3"));
		Assert.True(Tappable("Level3"));
		Assert.False(Tappable("Level4"));
	}

	[Fact]
	public void CarFlagsHoldTheCarsIndexAndTheGarageReadsThemBack()
	{
		// A stored 1 does not unlock car index 2; two Right taps reach that index, and unlocking
		// stores the index itself.
		PlayerPrefs.SetInt("CarUnlocked2", 1);
		PlayerPrefs.SetInt("TotalCoins", 500);
		Do("load VehicleSelection", "tap Right", "tap Right");
		Assert.NotNull(Find("UnlockButton3"));
		Do("tap UnlockButton3", "tap Right", "tap Left");
		Assert.Equal(2, Pref("CarUnlocked2"));
		Assert.NotNull(Find("Select"));
		Assert.Null(Find("UnlockButton3"));
	}

	[Fact]
	public void LevelTableGivesSurroundingsAndTime()
	{
		foreach (var (level, surroundings, time) in new[] { (4, "OffroadEnvironment", 220f), (5, "OffroadEnvironment", 300f), (6, "SnowEnvironment", 180f), (10, "SnowEnvironment", 560f) }) {
			StartLevel(level);
			Assert.NotNull(Find(surroundings + "(Clone)"));
			// Each tuple gives a level's surroundings prefab and starting seconds.
			Assert.Equal(time, Find("timerText").GetComponent<timerscript>().time);
			Assert.NotNull(Find("Level" + level));
		}
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsAndTimeUpFails()
	{
		StartLevel(1);
		Find("timerText").GetComponent<timerscript>().time = 125.5f;
		Do("tap Ok");
		// 125.5 seconds shows as 2 minutes and 5 seconds, the fraction dropped.
		Assert.Equal("02:05", Text("timerText"));
		Find("timerText").GetComponent<timerscript>().time = 0.5f;
		// With 0.5 seconds left, the fail panel appears only between 1.4 and 1.6 seconds of
		// waiting.
		Do("wait 1.4");
		Assert.Null(Find("LevelFailedPanel"));
		Do("wait 0.2");
		Assert.NotNull(Find("LevelFailedPanel"));
		Assert.Equal(0, Time.timeScale);
		// Lose runs once: no call is left waiting to stop the game again after a Resume.
		Do("tap Pause", "tap Resume", "wait 1.2");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EmptyFuelFailsAndNothingDrainsBeforeTheObjective()
	{
		StartLevel(1);
		// Before Ok is tapped, neither the battery nor the timer moves.
		Do("wait 5");
		Assert.Equal(1, Level.battery);
		Assert.Equal("02:00", Text("timerText"));
		Level.battery = 0.001f;
		Do("tap Ok", "wait 1.2");
		Assert.NotNull(Find("LevelFailedPanel"));
		Do("tap Pause", "tap Resume", "wait 1.2");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SavedSoundOffStopsTheMusicOutsideTheMenu()
	{
		// Waiting 3.1 seconds lets Splash give way to the menu before the sound button is tapped.
		Do("wait 3.1", "tap Btn_Sound", "load LevelSelection", "wait 0.1");
		Assert.False(Find("BGSound").GetComponent<AudioSource>().isPlaying);
		Do("load VehicleSelection", "wait 0.1");
		Assert.False(Find("BGSound").GetComponent<AudioSource>().isPlaying);
	}
}
