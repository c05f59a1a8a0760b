/*
 * Runs the main menu. Start shows a banner, sets the time scale to 1 and matches the music and
 * sound button to the saved Sound setting. The button handlers open store or web pages, quit,
 * toggle sound, or show an ad and move to vehicle selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// Being static, this survives scene loads but resets on every app launch, so the first menu
    /// visit of each launch sets Sound to 1 even when off was saved.
    /// </summary>
    public static bool soundIsFirstTime = true;
    public enum DevName
	{
		quatavo,
		garvatia,
		tribune,
		PELDERIX,
		SolneMex,
	}
	public DevName accountName;
	
	void Start () {
        ConsoliAds.Instance.ShowBanner(0);
        Time.timeScale = 1f;
        if (soundIsFirstTime)
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundIsFirstTime = false;
        }

        if (PlayerPrefs.GetInt("Sound")==1)
		{
			GameObject.Find("BGSound").GetComponent<AudioSource> ().Play();
			GameObject.Find ("Btn_Sound").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("on");
		}
		else
		{
			GameObject.Find("BGSound").GetComponent<AudioSource> ().Stop();
			GameObject.Find ("Btn_Sound").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("off");
		}
	}

	public void Play()
	{
		AdManager.Ads ();
		SceneManager.LoadScene ("VehicleSelection");
	}
	public void More()
	{
		// Each of the five enum members opens its own developer page; any other value opens
		// nothing.
		if (accountName.ToString() == "quatavo") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher+One");
		} else if (accountName.ToString() == "garvatia") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher+Two");
		} else if (accountName.ToString() == "tribune") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher+Three");
		} else if (accountName.ToString() == "PELDERIX") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher+Four");
		} else if (accountName.ToString() == "SolneMex") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher+Five");
		}
	}
	public void RateUs()
	{
		// The store page is built from the app's bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}
	public void Quit()
	{
		Application.Quit ();
	}
	public void PrivacyLink()
	{
		Application.OpenURL ("http://publisher.example/privacy.html");
	}
	/// <summary>
	/// Sound holds 1 for on and 0 for off; any other value changes nothing here. Turning sound off
	/// also sets AudioListener.volume to 0, which mutes all audio, and turning it on sets the
	/// volume back to 1.
	/// </summary>
	public void Sound_On_Off()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.volume = 0;
			GameObject.Find ("BGSound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Btn_Sound").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("off");
		}
		else if(PlayerPrefs.GetInt ("Sound") == 0)
		{
			PlayerPrefs.SetInt ("Sound", 1);
			AudioListener.volume = 1;
			GameObject.Find ("BGSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Btn_Sound").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("on");
		}
	}


}
