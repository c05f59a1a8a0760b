/*
 * Holds the preference keys for the level lock flags, ad removal and first run; the level keys
 * match the "level" plus number keys that Gameplay.Win builds.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	public const string Level2 = "level2";
	public const string Level3 = "level3";
	public const string Level4 = "level4";
	public const string Level5 = "level5";
	public const string Level6 = "level6";
	public const string Level7 = "level7";
	public const string Level8 = "level8";
	public const string Level9 = "level9";
	public const string Level10 = "level10";

	public const string RemoveAds = "removeAds";
	public const string IS_FIRST_TIME = "isFirstTime";

}
