/*
 * Holds game-wide state in static fields, so every script reads and writes the same values without
 * a reference to an instance. Levels sets Level, noOfZombies and Steering_Flag when a level is
 * picked, and MainMenu clears gamepause on start.
 */
using UnityEngine;

public class Constants : MonoBehaviour{


	// Use this for initialization
	void Start () {
	
	}
	

	public static float Timing = 300f;
	
	public static int Level=1;
	
	public static bool Steering_Flag=true;
	
	
	public static bool flag;
	
	public static int gamepausedisable=1;
	
	public  static bool Hit;
	
	
	
	public static string Player_Last_Unlock;
	
	
	public static string SoundValue;
	
	public static int Sound_Impact;
	public static int health;
	
	public static int ispause;
	
	
	
	public static int noOfZombies;
	
	
	
	public static bool crosshairActive;
	public static bool gamepause;
	public static bool gamecomplete;
	public static bool gameover;
	public static bool playerActive;
	public static bool reload;
	public static int zombiesCounter;
	public static int noOfZombiesWithBus;


}
