/*
 * Runs a garage screen where the player browses five cars, buys locked ones with saved coins and
 * starts play with the chosen one. The arrow methods only move `count`. Each Update reads `count`,
 * shows the matching `selectAnimal` object and points the inherited follow target at it, then
 * shows either the Select button or that car's buy button from the PlayerPrefs unlock flags. The
 * unlock methods spend "TotalCoins" and write the flag Update checks next frame. PlayNextBtn saves
 * the pick and loads level selection. Update depends on objects that Start looks up by name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Garage camera and car picker. Five cars are hard-wired: `count` is the browsed car (0..4) and
/// `carNumber` is that index plus one, used when starting.
/// </summary>
public class SmoothCam : SmoothFollow {
	public int a;
	public int count;
	/// <summary>
	/// Indexed by `count`, which runs 0 to 4, so this array needs at least five entries or
	/// TargetChange throws.
	/// </summary>
	public GameObject[] selectAnimal;

	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	int CarNum;
	int carNumber;
	/// <summary>
	/// Children 1 to 4 are the buy buttons for browsed cars 1 to 4, matching UnlockButton2 to
	/// UnlockButton5; an owned car hides every child.
	/// </summary>
	GameObject unlockButtons;
	public GameObject Select;
	/// <summary>
	/// Panel shown when a purchase can't be afforded; LowCashOkBtn closes it.
	/// </summary>
	public GameObject lowCash;
	int TotalScore;
	GameObject TotalCoins;

	void Start()
	{
		// Hides the ad banner while the garage is open.
		ConsoliAds.Instance.HideBanner();
		// A stored "Sound" of 0 stops the music; GetInt also returns 0 for a key never saved.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find ("BGSound").GetComponent<AudioSource> ().Stop ();
		}
		// Looked up once by name; Update reads its Text every frame, so the scene must contain
		// "CoinsText".
		TotalCoins = GameObject.Find ("CoinsText");
		carNumber = 1;
		unlockButtons = GameObject.Find ("UnlockButtons");
		CarNum = 1;
		Car1.SetActive (true);
	}

	void Update(){
		// Re-read each frame so coins spent by the unlock methods show at once.
		TotalScore = PlayerPrefs.GetInt ("TotalCoins");
		TotalCoins.GetComponent<Text> ().text = TotalScore.ToString ();

		TargetChange ();
		// Car 0 needs no unlock. Each branch below sets `carNumber` to `count + 1`, so PlayNextBtn
		// sees the browsed car.
		if (count == 0) {
			for (int i = 0; i < unlockButtons.transform.childCount; i++) {
				unlockButtons.transform.GetChild (i).gameObject.SetActive (false);
			}
			Select.SetActive (true);
			carNumber = 1;
		}
		if (count == 1) {
			// Each unlock flag stores the car's own number (CarUnlocked2 holds 2), so each branch
			// compares against that number. A key never saved reads 0 and counts as locked.
			if (PlayerPrefs.GetInt ("CarUnlocked1") == 1) {
				for (int i = 0; i < unlockButtons.transform.childCount; i++) {
					unlockButtons.transform.GetChild (i).gameObject.SetActive (false);
				}
				Select.SetActive (true);

			} else {
				// Locked car: only its own buy button shows, and Select is hidden so it can't be
				// started.
				unlockButtons.transform.GetChild (1).gameObject.SetActive (true);
				unlockButtons.transform.GetChild (2).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (3).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (4).gameObject.SetActive (false);
				Select.SetActive (false);

			}
			carNumber = 2;
		}
		if (count == 2) {
			if (PlayerPrefs.GetInt ("CarUnlocked2") == 2) {
				for (int i = 0; i < unlockButtons.transform.childCount; i++) {
					unlockButtons.transform.GetChild (i).gameObject.SetActive (false);
				}
				Select.SetActive (true);

			} else {
				unlockButtons.transform.GetChild (2).gameObject.SetActive (true);
				unlockButtons.transform.GetChild (3).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (4).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (1).gameObject.SetActive (false);
				Select.SetActive (false);

			}
			carNumber = 3;
		}
		if (count == 3) {
			if (PlayerPrefs.GetInt ("CarUnlocked3") == 3) {
				for (int i = 0; i < unlockButtons.transform.childCount; i++) {
					unlockButtons.transform.GetChild (i).gameObject.SetActive (false);
				}
				Select.SetActive (true);

			} else {
				unlockButtons.transform.GetChild (3).gameObject.SetActive (true);
				unlockButtons.transform.GetChild (1).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (2).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (4).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (2).gameObject.SetActive (false);
				Select.SetActive (false);

			}
			carNumber = 4;
		}
		if (count == 4) {
			if (PlayerPrefs.GetInt ("CarUnlocked4") == 4) {
				for (int i = 0; i < unlockButtons.transform.childCount; i++) {
					unlockButtons.transform.GetChild (i).gameObject.SetActive (false);
				}
				Select.SetActive (true);

			} else {
				unlockButtons.transform.GetChild (1).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (2).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (3).gameObject.SetActive (false);
				unlockButtons.transform.GetChild (4).gameObject.SetActive (true);
				unlockButtons.transform.GetChild (3).gameObject.SetActive (false);
				Select.SetActive (false);

			}
			carNumber = 5;
		}

	}

	/// <summary>
	/// Wraps around: count 4 goes to 0.
	/// </summary>
	public void RightArrow(){
		if (count < 4) {
			count++;
		} else {
			count = 0;
		}
	}

	/// <summary>
	/// Wraps around: count 0 goes to 4.
	/// </summary>
	public void LeftArrow(){
		if (count == 0) {
			count = 4;
		} else {
			count--;
		}
	}
	/// <summary>
	/// Shows only the browsed car and sets the inherited `target`, so the follow camera moves to
	/// it.
	/// </summary>
	public void TargetChange(){
		for (int i = 0; i < selectAnimal.Length; i++) {
			if (i == count) {
				selectAnimal [count].SetActive (true);
			} else {
				selectAnimal [i].SetActive (false);
			}
		}
		target = selectAnimal [count].transform;
	}
	/// <summary>
	/// Start and Update only ever set `carNumber` to 1 to 5, so exactly one branch runs.
	/// </summary>
	public void PlayNextBtn(){
		// ActiveCar is saved 0-based, one less than `carNumber`.
		if (carNumber == 1) {
			PlayerPrefs.SetInt ("ActiveCar", 0);
			print ("Car1");
			// Loads by scene name, so "LevelSelection" must be in the build's scene list.
			Application.LoadLevel("LevelSelection");
		}
		if (carNumber == 2) {
			PlayerPrefs.SetInt ("ActiveCar", 1);
			print ("Car2");
			Application.LoadLevel("LevelSelection");
		}
		if (carNumber == 3) {
			PlayerPrefs.SetInt ("ActiveCar", 2);
			print ("Car3");
			Application.LoadLevel("LevelSelection");
		}
		if (carNumber == 4) {
			PlayerPrefs.SetInt ("ActiveCar", 3);
			print ("Car4");
			Application.LoadLevel("LevelSelection");
		}
		if (carNumber == 5) {
			PlayerPrefs.SetInt ("ActiveCar", 4);
			print ("Car5");
			Application.LoadLevel("LevelSelection");
		}
	}
	public void BackBtn(){
		AdManager.Ads ();
		Application.LoadLevel ("MainMenu");
	}
	/// <summary>
	/// Prices rise with the car: 300, 500, 800 and 1000 coins for browsed cars 1 to 4. The check is
	/// &gt;=, so exactly 300 coins buys car 1 and leaves 0. With 450 coins, 150 remain and
	/// CarUnlocked1 becomes 1.
	/// </summary>
	public void UnlockButton2(){
		if (PlayerPrefs.GetInt ("TotalCoins") >= 300) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 300);
			PlayerPrefs.SetInt ("CarUnlocked1", 1);
			unlockButtons.transform.GetChild (1).gameObject.SetActive (false);
			Select.SetActive (true);
		} else {
			// No coins are taken when the balance is short.
			lowCash.SetActive (true);
		}
	}
	public void UnlockButton3()
	{
		if (PlayerPrefs.GetInt ("TotalCoins") >= 500) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 500);
			// Writes 2, the value Update's count == 2 branch compares against.
			PlayerPrefs.SetInt ("CarUnlocked2", 2);
			unlockButtons.transform.GetChild (2).gameObject.SetActive (false);
			Select.SetActive (true);
		} else {
			lowCash.SetActive (true);
		}
	}
	public void UnlockButton4()
	{
		if (PlayerPrefs.GetInt ("TotalCoins") >= 800) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 800);
			PlayerPrefs.SetInt ("CarUnlocked3", 3);
			unlockButtons.transform.GetChild (3).gameObject.SetActive (false);
			Select.SetActive (true);
		} else {
			lowCash.SetActive (true);
		}
	}
	public void UnlockButton5()
	{
		if (PlayerPrefs.GetInt ("TotalCoins") >= 1000) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 1000);
			PlayerPrefs.SetInt ("CarUnlocked4", 4);
			unlockButtons.transform.GetChild (4).gameObject.SetActive (false);
			Select.SetActive (true);
		} else {
			lowCash.SetActive (true);
		}
	}
	public void LowCashOkBtn(){
		lowCash.SetActive (false);
	}
}
