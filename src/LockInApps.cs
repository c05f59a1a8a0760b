/*
 * On the first run, detected by an unset IS_FIRST_TIME flag, this locks levels 2 to 10, sets the
 * RemoveAds flag and turns sound on. It then sets IS_FIRST_TIME so later starts skip this setup.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	void Start () {
		if (!PlayerPrefsXY.GetBool(AppConstants.IS_FIRST_TIME, false))
		{
			PlayerPrefsXY.SetBool (AppConstants.Level2, true);
			PlayerPrefsXY.SetBool (AppConstants.Level3, true);
			PlayerPrefsXY.SetBool (AppConstants.Level4, true);
			PlayerPrefsXY.SetBool (AppConstants.Level5, true);
			PlayerPrefsXY.SetBool (AppConstants.Level6, true);
			PlayerPrefsXY.SetBool (AppConstants.Level7, true);
			PlayerPrefsXY.SetBool (AppConstants.Level8, true);
			PlayerPrefsXY.SetBool (AppConstants.Level9, true);
			PlayerPrefsXY.SetBool (AppConstants.Level10, true);
		
			PlayerPrefsXY.SetBool (AppConstants.RemoveAds, true);
			PlayerPrefsXY.SetBool(AppConstants.IS_FIRST_TIME, true);
			PlayerPrefs.SetInt ("Sound", 1);
		}
	}
}
