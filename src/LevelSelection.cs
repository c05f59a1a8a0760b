/*
 * Runs the level selection screen. Start resets the time scale, shows a banner and runs Set_Scene,
 * which sets each level button's state from its saved lock flag. A level button calls levelToLoad,
 * which stores the level in GameManager and loads Gameplay after a three-second loading screen,
 * and Back returns to vehicle selection the same way. Set_Scene never touches the level 1 button,
 * so that button keeps its scene setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject loading;
	public int numLevel;
	int count;
	GameObject lockImage;

	void Start () 
	{
		// Gameplay can return here with the time scale at 0, and WaitForSeconds in the coroutines
		// below runs on scaled time, so the scale must be 1 before they start.
		Time.timeScale = 1f;
        ConsoliAds.Instance.ShowBanner(0);

		StartCoroutine (Set_Scene());

		// A Sound value of 0 stops the BGSound music; a BGSound object must exist in the scene or
		// Find returns null.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			GameObject.Find ("BGSound").GetComponent<AudioSource> ().Stop ();
		}
	}
		
	/// <summary>
	/// level is the 1-based level number that Gameplay.Awake reads from GameManager.
	/// </summary>
	public void levelToLoad(int level)
	{
		// numLevel is a local copy; only the GameManager value is still there after the scene
		// load.
		numLevel = level;
		GameManager.Instance.selected_Level = level;
		Debug.Log (GameManager.Instance.selected_Level);
		loading.SetActive (true);
		StartCoroutine (GoToGameplay ());
	}
	public void Back()
	{
		AdManager.Ads ();
		loading.SetActive (true);
		StartCoroutine (GoToVehicleSelection ());
	}

	/// <summary>
	/// The three-second wait on scaled time lets the loading object show before LoadScene replaces
	/// the scene.
	/// </summary>
	IEnumerator GoToGameplay()
	{
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene ("Gameplay");
	}
	IEnumerator GoToVehicleSelection()
	{
		yield return new WaitForSeconds (3f);
		AdManager.Ads ();
		SceneManager.LoadScene ("VehicleSelection");
	}
	/// <summary>
	/// Child k of the Levels object is the button for level k+1. The first pass disables every
	/// button whose flag reads true, and the second enables the button and hides its lock when the
	/// flag reads false. For example, a false "level3" enables child 2 and hides child 2's first
	/// child.
	/// </summary>
	IEnumerator Set_Scene()
	{
		// Yielding moves the button lookups out of Start into a later frame.
		yield return new WaitForSeconds (0f);
		
		if (PlayerPrefsXY.GetBool (AppConstants.Level2, true)) {
			GameObject.Find ("Levels").transform.GetChild (1).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level3, true)) {
			GameObject.Find ("Levels").transform.GetChild (2).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level4, true)) {
			GameObject.Find ("Levels").transform.GetChild (3).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level5, true)) {
			GameObject.Find ("Levels").transform.GetChild (4).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level6, true)) {
			GameObject.Find ("Levels").transform.GetChild (5).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level7, true)) {
			GameObject.Find ("Levels").transform.GetChild (6).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level8, true)) {
			GameObject.Find ("Levels").transform.GetChild (7).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level9, true)) {
			GameObject.Find ("Levels").transform.GetChild (8).GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefsXY.GetBool (AppConstants.Level10, true)) {
			GameObject.Find ("Levels").transform.GetChild (9).GetComponent<Button>().interactable = false;
		}

		if (!PlayerPrefsXY.GetBool (AppConstants.Level2, true)) {
			lockCheck (2);
			GameObject.Find ("Levels").transform.GetChild (1).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level3, true)) {
			lockCheck (3);
			GameObject.Find ("Levels").transform.GetChild (2).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level4, true)) {
			lockCheck (4);
			GameObject.Find ("Levels").transform.GetChild (3).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level5, true)) {
			lockCheck (5);
			GameObject.Find ("Levels").transform.GetChild (4).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level6, true)) {
			lockCheck (6);
			GameObject.Find ("Levels").transform.GetChild (5).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level7, true)) {
			lockCheck (7);
			GameObject.Find ("Levels").transform.GetChild (6).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level8, true)) {
			lockCheck (8);
			GameObject.Find ("Levels").transform.GetChild (7).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level9, true)) {
			lockCheck (9);
			GameObject.Find ("Levels").transform.GetChild (8).GetComponent<Button>().interactable = true;
		}
		if (!PlayerPrefsXY.GetBool (AppConstants.Level10, true)) {
			lockCheck (10);
			GameObject.Find ("Levels").transform.GetChild (9).GetComponent<Button>().interactable = true;
		}
		yield return new WaitForSeconds (0.3f);
	}
	/// <summary>
	/// Hides the lock image of level i, the first child of its button.
	/// </summary>
	public void lockCheck(int i)
	{
		// i is 1-based, the same numbering levelToLoad uses, which is why the child index is i-1.
		lockImage = GameObject.Find ("Levels").transform.GetChild (i - 1).GetChild (0).gameObject;
		lockImage.SetActive (false);
	}
}
