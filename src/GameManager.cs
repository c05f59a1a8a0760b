/*
 * Lazily created singleton, a plain class rather than a scene object, so values such as
 * selected_Level set in one scene are still there after loading the next.
 */
using UnityEngine;

public class GameManager{
	
	private static GameManager instance;

	public bool car_park;
	public int selected_Level;
	public int selected_Car = 1;
	public int selected_Controll;

	public GameObject car;
	public int AdsCount, VideoAds_Count, AdLimit;
	private GameManager(){
		

	}
		public static GameManager Instance{
			get{ 
				if (instance == null) {
					instance = new GameManager ();
				}
				return instance;
			}
		}
}
