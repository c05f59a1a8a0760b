/*
 * Shows the splash scene for three seconds, then loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	void Start () {
		Invoke ("MainMenu", 3f);
	}
	void MainMenu()
	{
		SceneManager.LoadScene ("MainMenu");
	}
}
