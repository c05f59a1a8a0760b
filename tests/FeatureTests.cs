/*
 * Each test drives the game through Do with the same command lines that the player reads, then
 * checks the open scene, saved PlayerPrefs, objects found by name and printed console text. The
 * helpers Scene, Pref, Find, Text, Count, StartLevel and Launch and the output buffer are
 * inherited from Play. A level flag read with GetBool is true while that level is locked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each thing a player can do in the game.</summary>
public class FeatureTests : Play
{
	[Fact]
	public void NewInstallOpensMainMenuAfterSplashWithLevelsLockedAndSoundOn()
	{
		// Splash lasts three seconds: 174 frames leave it open, and 12 more (3.1 s in all) reach
		// MainMenu.
		Do("wait 2.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Scene);
		for (int level = 2; level <= 10; level++)
			Assert.True(PlayerPrefsXY.GetBool("level" + level, false));
		Assert.Equal(1, Pref("Sound"));
	}

	[Fact]
	public void FirstLaunchRunsOncePerInstall()
	{
		Do("wait 3.1");
		StartLevel(1);
		Do("finish");
		Launch();
		Do("wait 3.1");
		// Winning level 1 set level2 to 0 and the second launch left it there, while level3 stays
		// 1.
		Assert.Equal(0, Pref("level2"));
		Assert.Equal(1, Pref("level3"));
	}

	[Fact]
	public void MainMenuPlaysMusicByTheSavedChoiceAndForcesSoundOnAtEachLaunch()
	{
		Do("wait 3.1", "tap Btn_Sound", "load MainMenu", "wait 0.1");
		Assert.False(Find("BGSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("off", Find("Btn_Sound").GetComponent<Image>().sprite.name);
		Launch();
		Do("wait 3.1");
		Assert.True(Find("BGSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("on", Find("Btn_Sound").GetComponent<Image>().sprite.name);
		Assert.Contains("banner shown", output.ToString());
	}

	[Fact]
	public void SoundToggleMutesAndUnmutes()
	{
		Do("wait 3.1", "tap Btn_Sound");
		Assert.Equal(0, Pref("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Find("BGSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("off", Find("Btn_Sound").GetComponent<Image>().sprite.name);
		Do("tap Btn_Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Find("BGSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("on", Find("Btn_Sound").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void MenuLinksOpenTheStorePagesAndPrivacyAndQuitEnds()
	{
		Do("wait 3.1", "tap More", "tap RateUs", "tap Privacy");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Publisher+One", output.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, output.ToString());
		Assert.Contains("OpenURL: http://publisher.example/privacy.html", output.ToString());
		// Called directly to read its result: Quit makes Do return false.
		Assert.False(Program.Do("tap Quit"));
	}

	[Fact]
	public void PlayShowsAnAdThenOpensTheGarage()
	{
		Do("wait 3.1", "tap Play");
		Assert.Contains("interstitial ad", output.ToString());
		Assert.Equal("VehicleSelection", Scene);
	}

	[Fact]
	public void GarageArrowsWrapOverFiveCarsAndTheCameraFollows()
	{
		PlayerPrefs.SetInt("TotalCoins", 700);
		Do("load VehicleSelection", "tap Right", "tap Right", "wait 1");
		Assert.Equal("Car3", Find("Car3").name);
		Assert.Null(Find("Car1"));
		Assert.NotNull(Find("UnlockButton3"));
		Assert.Null(Find("Select"));
		// Car3 is at (40, 0, 0), and Follow's height 1 and distance 3 give (40, 1, -3), reached
		// from (0, 5, -10) within 41 frames at 1 unit a frame.
		Assert.Equal("(40.00, 1.00, -3.00)", Find("Camera").transform.position.ToString());
		Assert.Equal("700", Text("CoinsText"));
		// From Car3, three Lefts go to Car2, Car1 and Car5, so the arrows wrap; one Right returns
		// to Car1.
		Do("tap Left", "tap Left", "tap Left");
		Assert.NotNull(Find("Car5"));
		Do("tap Right");
		Assert.NotNull(Find("Car1"));
		Assert.NotNull(Find("Select"));
	}

	[Fact]
	public void BuyingCarsTakesTheirPricesAndTooFewCoinsOpensLowCash()
	{
		PlayerPrefs.SetInt("TotalCoins", 2599);
		Do("load VehicleSelection");
		// Coins left after cars 2, 3 and 4, which cost 300, 500 and 800; the 999 left is then too
		// few for car 5.
		int[] left = { 2299, 1799, 999 };
		for (int car = 2; car <= 4; car++) {
			Do("tap Right", "tap UnlockButton" + car);
			Assert.Equal(left[car - 2], Pref("TotalCoins"));
			// Buying car N stores N - 1 under the key CarUnlocked(N - 1).
			Assert.Equal(car - 1, Pref("CarUnlocked" + (car - 1)));
			Assert.NotNull(Find("Select"));
		}
		Do("tap Right", "tap UnlockButton5");
		Assert.NotNull(Find("LowCash"));
		Assert.Equal(999, Pref("TotalCoins"));
		Do("tap Ok");
		Assert.Null(Find("LowCash"));
	}

	[Fact]
	public void GarageSelectSavesTheCarAndBackShowsAnAd()
	{
		PlayerPrefs.SetInt("CarUnlocked1", 1);
		Do("load VehicleSelection", "tap Right", "tap Select");
		Assert.Equal(1, Pref("ActiveCar"));
		Assert.Equal("LevelSelection", Scene);
		Do("load VehicleSelection", "tap Back");
		Assert.Contains("interstitial ad", output.ToString());
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ModeSelectionOpensFreeModeCareerModeAndTheGarage()
	{
		Do("load ModeSelection", "tap FreeMode", "wait 2.9");
		Assert.NotNull(Find("Loading"));
		Do("wait 0.2");
		Assert.Equal("FreeMode", Scene);
		Do("load ModeSelection", "tap CareerMode");
		Assert.Equal("LevelSelection", Scene);
		Do("load ModeSelection", "tap Back");
		Assert.Equal("VehicleSelection", Scene);
		Assert.Equal(2, Count("interstitial ad"));
	}

	[Fact]
	public void LevelSelectionLetsOnlyUnlockedLevelsBeTapped()
	{
		Do("wait 3.1");
		PlayerPrefsXY.SetBool(AppConstants.Level3, false);
		// Only level 3 was unlocked by hand, so Level2 stays non-interactable and the tap loads
		// nothing.
		Do("load LevelSelection", "wait 0.1", "tap Level2");
		Assert.Null(Find("Loading"));
		for (int level = 1; level <= 10; level++) {
			var button = Find("Level" + level);
			Assert.Equal(level == 1 || level == 3, button.GetComponent<Button>().interactable);
			// Locked levels show an active Lock, Level1 has none, and Level3's is hidden.
			Assert.Equal(level == 1 || level == 3, button.transform.childCount == 0 || !button.transform.GetChild(0).gameObject.activeSelf);
		}
		Do("tap Level3", "wait 2.9");
		Assert.NotNull(Find("Loading"));
		Do("wait 0.2");
		Assert.Equal("Gameplay", Scene);
		Assert.Equal(3, GameManager.Instance.selected_Level);
		Do("load LevelSelection", "tap Back", "wait 3.1");
		Assert.Equal("VehicleSelection", Scene);
		Assert.Equal(2, Count("interstitial ad"));
	}

	[Fact]
	public void LevelStartsWithTheChosenCarAtItsMarker()
	{
		PlayerPrefs.SetInt("ActiveCar", 2);
		StartLevel(2);
		Assert.Null(Find("Car1"));
		// ActiveCar counts from 0, so 2 picks Car3, placed at Level2's StartPoint (200, 0, 100).
		Assert.Equal(Find("Level2").transform.GetChild(0).position.ToString(), Find("Car3").transform.position.ToString());
		Assert.NotNull(Find("OffroadEnvironment(Clone)"));
		Assert.Equal("02:00", Text("timerText"));
		Assert.StartsWith("Drive your Vehicle", Text("ObjectiveText"));
		Do("wait 4");
		// After 4 s the camera has settled 1 above and 3 behind the car, which are Follow's height
		// and distance.
		Assert.Equal((Find("Car3").transform.position + new Vector3(0, 1, -3)).ToString(), Find("CarCamera").transform.position.ToString());
		Do("tap Ok");
		Assert.Null(Find("ObjectivePanel"));
		Assert.True(Level.timerIsOn);
	}

	[Fact]
	public void FuelDrainsAndTimerCountsDown()
	{
		StartLevel(1);
		Do("tap Ok", "wait 10");
		Assert.Equal("01:49", Text("timerText"));
		// Between 17% and 19% of the fuel bar is used in 10 s.
		Assert.InRange(Find("FuelBar").GetComponent<Image>().fillAmount, 0.81f, 0.83f);
	}

	[Fact]
	public void WinShowsTheSuccessPanelUnlocksTheNextLevelAndPays()
	{
		Do("wait 3.1");
		StartLevel(4);
		Do("tap Ok", "finish");
		Assert.NotNull(Find("LevelSucessPanel"));
		Assert.False(PlayerPrefsXY.GetBool(AppConstants.Level5, true));
		Assert.True(PlayerPrefsXY.GetBool(AppConstants.Level6, true));
		// Winning level 4 clears level 5's flag, leaves level 6 locked and pays 100 coins.
		Assert.Equal(100, Pref("TotalCoins"));
	}

	[Fact]
	public void PauseHoldsFuelAndTimerUntilResume()
	{
		StartLevel(1);
		Do("tap Ok", "wait 5", "tap Pause");
		Assert.NotNull(Find("PausePanel"));
		float fuel = Level.battery;
		string timer = Text("timerText");
		Do("wait 60");
		Assert.Equal(fuel, Level.battery);
		Assert.Equal(timer, Text("timerText"));
		Do("tap Resume", "wait 2");
		Assert.Null(Find("PausePanel"));
		Assert.True(Level.battery < fuel);
		Assert.NotEqual(timer, Text("timerText"));
		Assert.Null(Find("LevelFailedPanel"));
	}

	[Fact]
	public void LeavingALevelShowsAVideoAdFirst()
	{
		StartLevel(1);
		Do("tap Ok", "finish", "tap LevelSelection");
		Assert.Equal("LevelSelection", Scene);
		StartLevel(1);
		Do("tap Pause", "tap Menu");
		Assert.Equal("MainMenu", Scene);
		// One video ad for each way out of a level: the success panel's LevelSelection and the
		// pause panel's Menu.
		Assert.Equal(2, Count("video ad"));
	}

	[Fact]
	public void ReleasingRReloadsTheScene()
	{
		Do("load FreeMode", "key R");
		// Engine.Open prints this line once on the load and again when releasing R reopens
		// FreeMode.
		Assert.Equal(2, Count("Scene 6: FreeMode"));
	}

	[Fact]
	public void BrakeZonesAreDrawnAsRedCubesOfTheirColliderSize()
	{
		Do("load FreeMode", "gizmos");
		// Zone 1's cube is at its position with its collider's size, in red at alpha 0.25.
		Assert.Contains("at (0.00, 0.00, 100.00) size (10.00, 2.00, 20.00) RGBA(1.000, 0.000, 0.000, 0.250)", output.ToString());
		Assert.Contains("at (0.00, 0.00, 200.00) size (20.00, 2.00, 20.00) RGBA(1.000, 0.000, 0.000, 0.250)", output.ToString());
	}
}
