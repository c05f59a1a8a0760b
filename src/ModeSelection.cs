/*
 * Mode menu. FreeMode shows the loading object and loads FreeMode after three seconds, while
 * CareerMode and Back show an ad and load LevelSelection or VehicleSelection at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour {

	public GameObject loading;
	void Start () {
		
	}

	void Update () {
		
	}
	public void FreeMode()
	{
		loading.SetActive (true);
		StartCoroutine (GoToFreeMode ());
	}
	public void CareerMode()
	{
		AdManager.Ads ();
		SceneManager.LoadScene ("LevelSelection");
	}

	IEnumerator GoToFreeMode()
	{
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene ("FreeMode");
	}
	public void Back()
	{
		AdManager.Ads ();
		SceneManager.LoadScene ("VehicleSelection");
	}
}
