/*
 * Sets up and runs one level. Awake picks the player car from the saved ActiveCar index and the
 * level from GameManager.selected_Level, and Start can show the objective panel. Fuel drains in
 * Update only while timerIsOn is set, which ObjectivePanelOkBtn does, and running dry schedules
 * Lose. Win, Lose and Pause freeze play with a time scale of 0, while Resume, ObjectivePanelOkBtn
 * and the Start of the menu scenes set it back to 1. Win clears the next level's lock flag and
 * adds coins in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gameplay : MonoBehaviour
{
	public GameObject PausePanel;
	public GameObject LevelSucessPanel;
	public GameObject LevelFailedPanel;
	public GameObject ObjectivePanel;
	public GameObject OffroadEnvironment;
	public GameObject SnowEnvironment;
	public GameObject timerText;
	public GameObject cars;
	public GameObject CarCamera;
	public GameObject levels;
	public bool objectivePanelOn;
	public bool instantiateEnvironment;
	public bool timerIsOn;

	GameObject playerCanvas;
	GameObject canvas;
	Text objectiveText;
	Text cash;
	bool entered;
	GameObject DummyBus;
	bool cashText;
	public bool hasWon;

	GameObject carToBeUsed;

	/// <summary>
	/// The car is the child of cars at the saved ActiveCar index, 0 to 4, and the same child
	/// becomes the SmoothFollow target so the camera tracks the car the player drives.
	/// </summary>
	void Awake(){

		if(PlayerPrefs.GetInt ("ActiveCar") == 0){
			carToBeUsed = cars.transform.GetChild (0).gameObject;
			CarCamera.GetComponent<SmoothFollow> ().target = cars.transform.GetChild (0);
		}
		else if(PlayerPrefs.GetInt ("ActiveCar") == 1){
			carToBeUsed = cars.transform.GetChild (1).gameObject;
			CarCamera.GetComponent<SmoothFollow> ().target = cars.transform.GetChild (1);
		}
		else if(PlayerPrefs.GetInt ("ActiveCar") == 2){
			carToBeUsed = cars.transform.GetChild (2).gameObject;
			CarCamera.GetComponent<SmoothFollow> ().target = cars.transform.GetChild (2);
		}
		else if(PlayerPrefs.GetInt ("ActiveCar") == 3){
			carToBeUsed = cars.transform.GetChild (3).gameObject;
			CarCamera.GetComponent<SmoothFollow> ().target = cars.transform.GetChild (3);
		}
		else if(PlayerPrefs.GetInt ("ActiveCar") == 4){
			carToBeUsed = cars.transform.GetChild (4).gameObject;
			CarCamera.GetComponent<SmoothFollow> ().target = cars.transform.GetChild (4);
		}
		carToBeUsed.SetActive (true);


		// Level n uses child n-1 of levels, and that child's first child is the spawn point.
		// Levels 1 to 5 load the offroad environment and 6 to 10 the snow one. For example, level
		// 4 enables child 3, spawns at its first child and gives the timer 220 seconds. A level
		// outside 1 to 10 sets up none of this.
		if (GameManager.Instance.selected_Level == 1) {
			Instantiate (OffroadEnvironment);
			levels.transform.GetChild (0).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (0).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 120f;
		} else if (GameManager.Instance.selected_Level == 2) {
			Instantiate (OffroadEnvironment);
			levels.transform.GetChild (1).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (1).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 120f;
		} else if (GameManager.Instance.selected_Level == 3) {
			Instantiate (OffroadEnvironment);
			levels.transform.GetChild (2).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (2).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 120f;
		} else if (GameManager.Instance.selected_Level == 4) {
			Instantiate (OffroadEnvironment);
			levels.transform.GetChild (3).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (3).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 220f;
		} else if (GameManager.Instance.selected_Level == 5) {
			Instantiate (OffroadEnvironment);
			levels.transform.GetChild (4).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (4).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 300f;
		} else if (GameManager.Instance.selected_Level == 6) {
			Instantiate (SnowEnvironment);
			levels.transform.GetChild (5).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (5).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 180f;
		} else if (GameManager.Instance.selected_Level == 7) {
			Instantiate (SnowEnvironment);
			levels.transform.GetChild (6).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (6).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 180f;
		} else if (GameManager.Instance.selected_Level == 8) {
			Instantiate (SnowEnvironment);
			levels.transform.GetChild (7).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (7).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 180f;
		} else if (GameManager.Instance.selected_Level == 9) {
			Instantiate (SnowEnvironment);
			levels.transform.GetChild (8).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (8).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 240f;
		} else if (GameManager.Instance.selected_Level == 10) {
			Instantiate (SnowEnvironment);
			levels.transform.GetChild (9).gameObject.SetActive (true);
			carToBeUsed.transform.position = levels.transform.GetChild (9).GetChild (0).position;
			timerText.GetComponent<timerscript> ().time = 560f;
		}
	}

	/// <summary>
	/// If objectivePanelOn is false, fuel drains only if timerIsOn was already set in the
	/// inspector, because only ObjectivePanelOkBtn turns it on here.
	/// </summary>
	void Start ()
	{
		if (objectivePanelOn) {
			ObjectivePanel.SetActive (true);
			ObjectiveText ();
		}
	}

	/// <summary>
	/// Fuel level, starting at 1 and used directly as the FuelBar fill amount, which an image reads
	/// in the range 0 to 1.
	/// </summary>
	public float battery = 1;
	void Update()
	{
		// Update still runs with timeScale at 0, so a pause holds the fuel here as it holds the timer.
		if (timerIsOn && Time.timeScale > 0) {
			
			// The bar is looked up by name every frame, so a FuelBar object must exist while the
			// timer runs.
			GameObject.Find ("FuelBar").GetComponent<Image> ().fillAmount = battery;
			// The drain is per frame, not per second, so it depends on frame rate: 1 / 0.0003 is
			// about 3333 frames, about 56 seconds at 60 fps.
			battery = battery - 0.0003f;

			if (battery <= 0)
			{
				// Turning the timer off stops this branch, so Lose is scheduled once.
				timerIsOn = false;
				Invoke("Lose", 1f);
			}
		}
	}

	/// <summary>
	/// Stopping the timer ends the fuel drain, and a time scale of 0 freezes the scene behind the
	/// success panel.
	/// </summary>
	public void Win()
	{    
		Debug.Log ("YouWin");
		LevelSucessPanel.SetActive (true);
		timerIsOn = false;

		Time.timeScale = 0f;

		// Clears the next level's lock flag. For example, winning level 3 writes false to
		// "level4", the key that LevelSelection reads through AppConstants.Level4.
		PlayerPrefsXY.SetBool ("level" + (GameManager.Instance.selected_Level+1), false);

		// A missing TotalCoins key reads as 0, so the first win stores 100 and each later win adds
		// 100 more.
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 100);
		hasWon = true;
	}

	/// <summary>
	/// Reached through the Invoke in Update one second after fuel runs out; it freezes time so the
	/// failed panel shows over a stopped scene.
	/// </summary>
	public void Lose()
	{
		Time.timeScale = 0f;
		LevelFailedPanel.SetActive(true);
	}

	/// <summary>
	/// Pausing leaves timerIsOn set, so the drain picks up again as soon as Resume restores a time
	/// scale of 1.
	/// </summary>
	public void Pause(){
		Time.timeScale = 0f;
		PausePanel.SetActive (true);
	}

	public void Resume(){
		Time.timeScale = 1f;
		PausePanel.SetActive (false);
	}

	/// <summary>
	/// These exits can be called from a frozen panel and leave the time scale at 0; the Start of
	/// LevelSelection and MainMenu sets it back to 1.
	/// </summary>
	public void LevelSelection(){
		AdManager.VideoAds ();
		SceneManager.LoadScene ("LevelSelection");
	}

	public void Menu(){
		AdManager.VideoAds ();
		SceneManager.LoadScene ("MainMenu");
	}
	/// <summary>
	/// Closing the objective panel starts play: it sets the time scale to 1 and turns the timer on,
	/// which starts the fuel drain in Update.
	/// </summary>
	public void ObjectivePanelOkBtn()
	{
		Time.timeScale = 1f;
		ObjectivePanel.SetActive (false);
		timerIsOn = true;
   }
	/// <summary>
	/// GameObject.Find skips inactive objects, so this must run while ObjectivePanel is active,
	/// which Start makes sure of by activating the panel first. Levels 1 to 10 all get the same
	/// sentence, and any other level leaves the text empty.
	/// </summary>
	public void ObjectiveText(){
		objectiveText = GameObject.Find ("ObjectiveText").GetComponent<Text>();
		objectiveText.text = string.Empty ; 


		if (GameManager.Instance.selected_Level == 1) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 2) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 3) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 4) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 5) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 6) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 7) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 8) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 9) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		} else if (GameManager.Instance.selected_Level == 10) {
			objectiveText.text = "Drive your Vehicle to the finish point in given time, Collect the fuel & don't run out of it";
		}



	}
}
