/*
 * Builds each of the seven scenes by hand when Engine opens it: objects are made under the names
 * that the scripts and tests look up, the game's scripts are attached, and each button's onClick
 * points at a script method. Register adds the builders in build order, so their indices match
 * what SceneManager and Program load. A builder runs inside Engine.Open before Awake, so every
 * field set here is in place when the scripts wake, and Start follows on the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the seven scenes in build order, each built as its scene file would hold it,
/// with the names the scripts look up and the fields the inspector sets.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Application.bundleIdentifier = "com.example.offroad";
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("VehicleSelection", VehicleSelection);
		Engine.AddScene("ModeSelection", ModeSelection);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("Gameplay", Gameplay);
		Engine.AddScene("FreeMode", FreeMode);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	static GameObject Btn(string name, Action onClick, GameObject parent = null)
	{
		var made = Obj(name, parent);
		made.AddComponent<Button>().onClick = onClick;
		return made;
	}

	/// <summary>Background music, which plays from the scene's start as Play On Awake does.</summary>
	static void BGSound()
	{
		// Play runs while the scene is built, before any Awake, so isPlaying is already true when
		// the scripts first look.
		Obj("BGSound").AddComponent<AudioSource>().Play();
	}

	static void Splash()
	{
		Obj("Splash").AddComponent<global::Splash>();
		Obj("LockInApps").AddComponent<LockInApps>();
	}

	static void MainMenu()
	{
		var menu = Obj("MainMenu").AddComponent<global::MainMenu>();
		BGSound();
		Btn("Play", menu.Play);
		Btn("More", menu.More);
		Btn("RateUs", menu.RateUs);
		Btn("Quit", menu.Quit);
		Btn("Privacy", menu.PrivacyLink);
		// Btn_Sound carries the Image whose sprite the menu script names on or off.
		Btn("Btn_Sound", menu.Sound_On_Off).AddComponent<Image>();
	}

	static void VehicleSelection()
	{
		BGSound();
		Obj("CoinsText").AddComponent<Text>();
		var camera = Obj("Camera").AddComponent<SmoothCam>();
		camera.transform.position = new Vector3(0, 5, -10);
		Follow(camera);
		camera.selectAnimal = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			camera.selectAnimal[i] = Obj("Car" + (i + 1), null, i == 0);
			// Cars sit 20 apart on x, so Car3 is at (40, 0, 0); only Car1 starts active.
			camera.selectAnimal[i].transform.position = new Vector3(20 * i, 0, 0);
		}
		camera.Car1 = camera.selectAnimal[0];
		camera.Car2 = camera.selectAnimal[1];
		camera.Car3 = camera.selectAnimal[2];
		camera.Car4 = camera.selectAnimal[3];
		camera.Car5 = camera.selectAnimal[4];
		camera.target = camera.Car1.transform;
		var unlockButtons = Obj("UnlockButtons");
		Obj("UnlockButton1", unlockButtons, false);
		Btn("UnlockButton2", camera.UnlockButton2, unlockButtons).SetActive(false);
		Btn("UnlockButton3", camera.UnlockButton3, unlockButtons).SetActive(false);
		Btn("UnlockButton4", camera.UnlockButton4, unlockButtons).SetActive(false);
		Btn("UnlockButton5", camera.UnlockButton5, unlockButtons).SetActive(false);
		camera.Select = Btn("Select", camera.PlayNextBtn);
		camera.lowCash = Obj("LowCash", null, false);
		Btn("Ok", camera.LowCashOkBtn, camera.lowCash);
		Btn("Left", camera.LeftArrow);
		Btn("Right", camera.RightArrow);
		Btn("Back", camera.BackBtn);
	}

	/// <summary>The follow camera's inspector values: Reset's, and speeds of 10.</summary>
	static void Follow(SmoothFollow camera)
	{
		// Reset gives distance 3, height 1, positionDamping 6 and rotationDamping 60; with speeds
		// of 10 the camera moves at most 6 × (1/60) × 10 = 1 unit and turns at most 10 degrees a
		// frame.
		camera.Reset();
		camera.speed = 10;
		camera.rotationSpeed = 10;
	}

	static void ModeSelection()
	{
		var modes = Obj("ModeSelection").AddComponent<global::ModeSelection>();
		modes.loading = Obj("Loading", null, false);
		Btn("FreeMode", modes.FreeMode);
		Btn("CareerMode", modes.CareerMode);
		Btn("Back", modes.Back);
	}

	static void LevelSelection()
	{
		var selection = Obj("LevelSelection").AddComponent<global::LevelSelection>();
		selection.loading = Obj("Loading", null, false);
		BGSound();
		var levels = Obj("Levels");
		for (int i = 1; i <= 10; i++) {
			// A fresh copy per pass lets each lambda keep its own number; capturing i would give
			// every button 11.
			int level = i;
			var button = Btn("Level" + level, () => selection.levelToLoad(level), levels);
			if (level > 1)
				Obj("Lock", button).AddComponent<Image>();
		}
		Btn("Back", selection.Back);
	}

	static void Gameplay()
	{
		var play = Obj("Gameplay").AddComponent<global::Gameplay>();
		play.objectivePanelOn = true;
		play.cars = Obj("cars");
		for (int i = 1; i <= 5; i++)
			Obj("Car" + i, play.cars, false);
		play.CarCamera = Obj("CarCamera");
		Follow(play.CarCamera.AddComponent<SmoothFollow>());
		play.levels = Obj("levels");
		for (int i = 1; i <= 10; i++)
			Obj("StartPoint", Obj("Level" + i, play.levels, false)).transform.position = new Vector3(100 * i, 0, 50 * i);
		play.OffroadEnvironment = Prefab("OffroadEnvironment");
		play.SnowEnvironment = Prefab("SnowEnvironment");
		play.timerText = Obj("timerText");
		play.timerText.AddComponent<timerscript>().timetext = play.timerText.AddComponent<Text>();
		play.timerText.GetComponent<Text>().text = "02:00";
		Obj("FuelBar").AddComponent<Image>();
		play.ObjectivePanel = Obj("ObjectivePanel", null, false);
		Obj("ObjectiveText", play.ObjectivePanel).AddComponent<Text>();
		Btn("Ok", play.ObjectivePanelOkBtn, play.ObjectivePanel);
		Btn("Pause", play.Pause);
		play.PausePanel = Obj("PausePanel", null, false);
		Btn("Resume", play.Resume, play.PausePanel);
		Btn("Menu", play.Menu, play.PausePanel);
		// The end panels reuse the names LevelSelection and Menu, and the pause panel has a Menu
		// too; Find takes the first active match in creation order, so tap Menu reaches whichever
		// panel is shown.
		play.LevelSucessPanel = EndPanel("LevelSucessPanel", play);
		play.LevelFailedPanel = EndPanel("LevelFailedPanel", play);
	}

	static GameObject Prefab(string name)
	{
		var prefab = Obj(name);
		// Out of the object list, the prefab gets no Awake or Update and no Find; Instantiate
		// copies it back in as a new scene object whose name ends in (Clone).
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static GameObject EndPanel(string name, global::Gameplay play)
	{
		var panel = Obj(name, null, false);
		Btn("LevelSelection", play.LevelSelection, panel);
		Btn("Menu", play.Menu, panel);
		return panel;
	}

	static void FreeMode()
	{
		Obj("RCC_ResetScene").AddComponent<RCC_ResetScene>();
		var container = Obj("BrakeZones").AddComponent<RCC_AIBrakeZonesContainer>();
		for (int i = 1; i <= 2; i++) {
			var zone = Obj("BrakeZone" + i, container.gameObject);
			// Zone i sits at z = 100i with a collider of (10i, 2, 20): zone 1 at (0, 0, 100) with
			// size (10, 2, 20).
			zone.transform.position = new Vector3(0, 0, 100 * i);
			zone.AddComponent<BoxCollider>().size = new Vector3(10 * i, 2, 20);
			zone.AddComponent<RCC_AIBrakeZone>();
			container.brakeZones.Add(zone.transform);
		}
	}
}
