/*
 * Drives one play session of the bus-and-zombie level. Start hides the banner, shows the intro
 * objective animation, finds the bus, reads the saved level number (defaulting to 1) and calls
 * SetLevel to enable that level's area, timer, objective text and zombie set. Update then copies
 * DeadCount.TotalDead into ZombieKilled every frame and, depending on the level, either loads
 * LevelComplete or shows an objective message, resets the kill counters and reveals the next child
 * of the level object. Pause, resume, restart and home handlers switch UI, cameras, sounds and
 * Time.timeScale, and finishing or failing a level adjusts the shared "rate" pref.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Kill count for the current objective step. Update overwrites it with DeadCount.TotalDead at
	/// the start of every frame. That is why the objective steps reset DeadCount.TotalDead as well:
	/// zeroing ZombieKilled alone would be undone on the next frame.
	/// </summary>
	public static int ZombieKilled = 0;
	public GameObject PauseDailog;
	public GameObject MinimapCam;
	public GameObject HudCamera;
	public GameObject Steering;
	public GameObject UI_buttons;
	public GameObject UI_Control_Buttons;
	/// <summary>
	/// Pool of zombie objects shared by all levels. SetLevel switches on a different subset of
	/// indices per level and reaches index 28 in level 7, so the array needs at least 29 entries.
	/// Nothing here switches a zombie off, so the scene's own starting state decides which unused
	/// ones stay hidden.
	/// </summary>
	public GameObject[] Zombies;
	public Text ObjectiveText;
	/// <summary>
	/// One root object per level, indexed LevelNo - 1. Its transform is the bus spawn pose, and its
	/// child 0 is revealed after objective 1. In level 10, child 1 is revealed after the second
	/// kill step.
	/// </summary>
	public GameObject[] Levels;
	public GameObject ObjectiveMessageAnimation;
	public GameObject ObjectiveAcheivedAnimation;
	private GameObject Bus;
	public GameObject BusSound;
	public AudioSource gamepauseSound;
	/// <summary>
	/// Levels 7 to 10 need this public static flag to be true, together with a kill count, before
	/// their later step. This class only ever sets it to false, at each objective change. Being
	/// static, it keeps its value across scene loads until something resets it.
	/// </summary>
	public static bool DestinationClear=false;
	private int LevelNo;
	/// <summary>
	/// Set once objective 1 of the current level is met. It stops the objective-1 block from
	/// rerunning every frame, and in levels 7 to 10 it switches Update over to checking the later
	/// step. It is an instance field, so a reloaded scene starts with it false.
	/// </summary>
	bool IsObjective1Acheived=false;

	/// <summary>
	/// Intro delay started from Start. After 4 seconds it re-enables the steering, hides the
	/// control-buttons object and both objective animations, and forces timeScale to 1.
	/// WaitForSeconds counts scaled time, so the wait stalls while the pause menu holds timeScale
	/// at 0.
	/// </summary>
	private IEnumerator waitForAnimation()
	{
		print ("wait");
			yield return new WaitForSeconds (4);
			Steering.SetActive(true);
			UI_Control_Buttons.SetActive(false);
			ObjectiveMessageAnimation.SetActive(false);
			ObjectiveAcheivedAnimation.SetActive(false);
			Time.timeScale =1;
	}

	/// <summary>
	/// Same cleanup as waitForAnimation, but after 2 seconds. Update starts it each time an
	/// objective message is shown, right after disabling the steering.
	/// </summary>
	private IEnumerator waitForAnimation1()
	{
		print ("wait1");
		yield return new WaitForSeconds (2);
		Steering.SetActive(true);
		UI_Control_Buttons.SetActive(false);
		ObjectiveMessageAnimation.SetActive(false);
		ObjectiveAcheivedAnimation.SetActive(false);
		Time.timeScale =1;
	}

	/// <summary>
	/// Failing resets the "rate" streak to 0. Since LevelController shows the rating panel only
	/// when "rate" equals 2, that panel needs two completions with no failure in between.
	/// </summary>
	public void GameFail(){
		PlayerPrefs.SetInt ( "rate" , 0);
		Application.LoadLevel ("LevelFail");
	}

	/// <summary>
	/// Performs the same steps as Update's finishing branches: the banner if ads are not removed,
	/// then "rate" incremented (1 becomes 2, which triggers the rating panel), then the
	/// LevelComplete scene.
	/// </summary>
	public void LevelComplete(){
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showBanner();
		}
		PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
		Application.LoadLevel("LevelComplete");
	}

	/// <summary>
	/// Sets the countdown on the TimeCounter of the object named TimeText. GameObject.Find finds
	/// only active objects and returns null otherwise, so that object must be active when SetLevel
	/// runs.
	/// </summary>
	void SetTime(float time){
		GameObject.Find ("TimeText").GetComponent <TimeCounter>().time = time;
	}

	/// <summary>
	/// Mirrors PauseManager. It restores the music, the bus sound and the pause-sound state only
	/// under the same SoundEnabled == 0 condition. It then turns the UI and cameras back on, clears
	/// Constants.gamepause and sets timeScale back to 1, so physics and scaled-time coroutines
	/// resume.
	/// </summary>
	public void OnResume(AudioClip ButtonSound)
	{
		if (PlayerPrefs.GetInt ("SoundEnabled") == 0) {
			Camera.main.audio.Play ();
			BusSound.SetActive (true);
			gamepauseSound.Stop ();
		}
		Camera.main.audio.PlayOneShot(ButtonSound);
		UI_buttons.SetActive (true);
		MinimapCam.SetActive (true);
		HudCamera.SetActive (true);
		Constants.gamepause=false;
		PauseDailog.SetActive (false);
		Time.timeScale = 1;

	}

	/// <summary>
	/// timeScale is global and survives scene loads, so it is reset before loading. Restarting from
	/// the pause menu at 0 would otherwise start the loaded scene frozen. The LevelNo pref is left
	/// unchanged.
	/// </summary>
	public void OnRestart(AudioClip ButtonSound)
	{
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		Camera.main.audio.PlayOneShot(ButtonSound);
		Time.timeScale = 1;
		Application.LoadLevel ("Zombies Bus Attack");
	}

	/// <summary>
	/// Resets timeScale before returning to the main menu, for the same reason as OnRestart.
	/// </summary>
	public void OnHome(AudioClip ButtonSound)
	{
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		Camera.main.audio.PlayOneShot(ButtonSound);
		Time.timeScale =1;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Called by the pause button. When the SoundEnabled pref is 0, it swaps the music and bus
	/// sound for the pause sound. It then hides the objective animation, the gameplay UI, and the
	/// minimap and HUD cameras, raises Constants.gamepause and shows the dialog.
	/// </summary>
	public void PauseManager(AudioClip ButtonSound)
	{
		if (PlayerPrefs.GetInt("SoundEnabled") == 0) {
			BusSound.SetActive(false);
			Camera.main.audio.Stop ();
			gamepauseSound.Play ();
		}
		ObjectiveAcheivedAnimation.SetActive (false);
		Camera.main.audio.PlayOneShot(ButtonSound);
		UI_buttons.SetActive (false);
		MinimapCam.SetActive (false);
		HudCamera.SetActive (false);
		Constants.gamepause = true;
		
		PauseDailog.SetActive (true);
		// At timeScale 0, physics, scaled-time animation and the WaitForSeconds coroutines all
		// halt until OnResume sets it back to 1.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Builds the chosen level. Each case sets the countdown seconds and the objective text,
	/// enables Levels[LevelNo - 1], moves the bus to that object's position and rotation, and
	/// activates a fixed subset of zombies. The subsets hold more zombies than the kill targets;
	/// level 1, for example, enables 10 zombies for a 2-kill goal. Bus must already be found, which
	/// is why Start calls this last.
	/// </summary>
	void SetLevel(){
		switch(LevelNo){
		case 1 :
			SetTime(90);

			ObjectiveText.text="1:\tkill 2 Zombies\n";
			Levels[0].gameObject.SetActive(true);
			Bus.transform.position=Levels[0].transform.position;
			Bus.transform.rotation=Levels[0].transform.rotation;
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[2].gameObject.SetActive(true);
			Zombies[3].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[18].gameObject.SetActive(true);

			break;
		case 2 :
			SetTime(90);

			ObjectiveText.text="1:\tkill 3 Zombies\n";
			Levels[1].gameObject.SetActive(true);
			Bus.transform.position=Levels[1].transform.position;
			Bus.transform.rotation=Levels[1].transform.rotation;
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[6].gameObject.SetActive(true);
			Zombies[3].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			break;
		case 3 :
			SetTime(180);

			ObjectiveText.text="1:\tkill 4 Zombies\n2:\tReach Destination\n";
			Levels[2].gameObject.SetActive(true);
			Bus.transform.position=Levels[2].transform.position;
			Bus.transform.rotation=Levels[2].transform.rotation;
			Zombies[0].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[15].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			break;
		case 4 :
			SetTime(270);

			ObjectiveText.text="1:\tkill 6 Zombies\n2:\trefuel In Bus \n";
			Levels[3].gameObject.SetActive(true);
			Bus.transform.position=Levels[3].transform.position;
			Bus.transform.rotation=Levels[3].transform.rotation;
			Zombies[9].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[3].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[17].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[15].gameObject.SetActive(true);
			break;
		case 5 :
			SetTime(270);
			ObjectiveText.text="1:\tkill 7 Zombies\n2:\tReach Destination\n";
			Levels[4].gameObject.SetActive(true);
			Bus.transform.position=Levels[4].transform.position;
			Bus.transform.rotation=Levels[4].transform.rotation;
			Zombies[9].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[3].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[17].gameObject.SetActive(true);
			Zombies[18].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[15].gameObject.SetActive(true);

			break;
		case 6 :
			ObjectiveText.text="1:\tkill 9 Zombies\n2:\trefuel In Bus\n3:\tReach Destination\n";
			SetTime(300);
			Levels[5].gameObject.SetActive(true);
			Bus.transform.position=Levels[5].transform.position;
			Bus.transform.rotation=Levels[5].transform.rotation;
			Zombies[18].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[27].gameObject.SetActive(true);
			Zombies[24].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[26].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[3].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[20].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[25].gameObject.SetActive(true);
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[22].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			break;
		case 7 :
			ObjectiveText.text="1:\tkill 5 Zombies\n2:\trefuel In Bus\n3:\tKill 3 Zombies\n";
			SetTime(300);
			Levels[6].gameObject.SetActive(true);
			Bus.transform.position=Levels[6].transform.position;
			Bus.transform.rotation=Levels[6].transform.rotation;
			Zombies[18].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[27].gameObject.SetActive(true);
			Zombies[24].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[6].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[23].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[25].gameObject.SetActive(true);
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[22].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			// Index 28 is the highest index used anywhere, so it sets the minimum length of
			// Zombies.
			Zombies[28].gameObject.SetActive(true);

			break;
		case 8 :
			ObjectiveText.text="1:\tkill 6 Zombies\n2:\tReach Destination\n3:\tKill 4 Zombies\n";
			SetTime(300);
			Levels[7].gameObject.SetActive(true);
			Bus.transform.position=Levels[7].transform.position;
			Bus.transform.rotation=Levels[7].transform.rotation;
			Zombies[18].gameObject.SetActive(true);
			Zombies[14].gameObject.SetActive(true);
			Zombies[27].gameObject.SetActive(true);
			Zombies[24].gameObject.SetActive(true);
			Zombies[13].gameObject.SetActive(true);
			Zombies[6].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[10].gameObject.SetActive(true);
			Zombies[23].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[25].gameObject.SetActive(true);
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[22].gameObject.SetActive(true);
			Zombies[17].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);

			break;
		case 9 :
			ObjectiveText.text="1:\tkill 7 Zombies\n2:\trefuel In Bus\n3:\tKill 2 Zombies";
			SetTime(300);
			Levels[8].gameObject.SetActive(true);
			Bus.transform.position=Levels[8].transform.position;
			Bus.transform.rotation=Levels[8].transform.rotation;
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[2].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[6].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			Zombies[20].gameObject.SetActive(true);
			Zombies[23].gameObject.SetActive(true);
			Zombies[22].gameObject.SetActive(true);
			Zombies[25].gameObject.SetActive(true);
			Zombies[27].gameObject.SetActive(true);

			break;
		case 10 :
			ObjectiveText.text="1:\tkill 5 Zombies\n2:\trefuel In Bus\n3:\tkill 3 Zombies\n4:\tReach Destination\n";
			SetTime(360);
			Levels[9].gameObject.SetActive(true);
			Bus.transform.position=Levels[9].transform.position;
			Bus.transform.rotation=Levels[9].transform.rotation;
			Zombies[0].gameObject.SetActive(true);
			Zombies[1].gameObject.SetActive(true);
			Zombies[2].gameObject.SetActive(true);
			Zombies[4].gameObject.SetActive(true);
			Zombies[5].gameObject.SetActive(true);
			Zombies[6].gameObject.SetActive(true);
			Zombies[9].gameObject.SetActive(true);
			Zombies[7].gameObject.SetActive(true);
			Zombies[8].gameObject.SetActive(true);
			Zombies[11].gameObject.SetActive(true);
			Zombies[12].gameObject.SetActive(true);
			Zombies[16].gameObject.SetActive(true);
			Zombies[19].gameObject.SetActive(true);
			Zombies[20].gameObject.SetActive(true);
			Zombies[23].gameObject.SetActive(true);
			Zombies[22].gameObject.SetActive(true);
			Zombies[25].gameObject.SetActive(true);
			Zombies[27].gameObject.SetActive(true);
			break;
		// A LevelNo outside 1 to 10 enables nothing and leaves the bus where it stands; Update
		// also ignores such values.
		default:
			break;

		}
	}

	/// <summary>
	/// Adds one to ZombieKilled, but Update replaces that value from DeadCount.TotalDead on the
	/// next frame.
	/// </summary>
	public static void Onkill(){
		ZombieKilled = ZombieKilled + 1;
	}

	/// <summary>
	/// Order matters here: Bus must be found before SetLevel moves it. timeScale is forced to 1
	/// because it carries over from the previous scene.
	/// </summary>
	void Start ()
	{
		if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.hideBanner();
		}
		AGameUtils.initAnalytics ();
		UI_Control_Buttons.SetActive (true);
		ObjectiveMessageAnimation.SetActive (true);
		StartCoroutine (waitForAnimation ());
		HudCamera.SetActive (true);
		MinimapCam.SetActive (true);
		PauseDailog.SetActive (false);
		Bus = GameObject.Find ("Bus");
		Constants.gamepause=false;

		Time.timeScale = 1;
		// A missing LevelNo key reads as 0, and it is then stored as 1 so later scenes see the
		// first level. Any other stored value is used as it is.
		LevelNo=PlayerPrefs.GetInt("LevelNo");
		if(LevelNo==0)
		{
			LevelNo=LevelNo+1;
			PlayerPrefs.SetInt("LevelNo",LevelNo);
		}
		SetLevel ();
	}

	/// <summary>
	/// Polls the objectives every frame. The thresholds use &gt;, so the count needed is one more
	/// than the number in the test: level 1 finishes at 2 kills, and level 4's first step at 6. For
	/// levels 3 to 6 only objective 1 is handled here; levels 7 to 10 then also need a second kill
	/// count plus DestinationClear.
	/// </summary>
	void Update ()
	{
		ZombieKilled = DeadCount.TotalDead;
		switch(LevelNo){
		case 1:
			// Level 1 has a single step. When TotalDead reaches 2, it loads LevelComplete
			// directly, repeating the steps of LevelComplete() inline.
			if(ZombieKilled > 1){
				ZombieKilled=0;
				if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
				{
					MoPubAds.showBanner();
				}
			PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
			Application.LoadLevel("LevelComplete");
			}
			break;
		case 2:
			if(ZombieKilled > 2){
			    ZombieKilled=0;
				if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
				{
					MoPubAds.showBanner();
				}
				PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
				Application.LoadLevel("LevelComplete");
			}
			break;
		case 3:
			// First step of a multi-step level. It zeroes DeadCount.TotalDead and ZombieKilled so
			// the next step counts from zero, and clears DestinationClear. It also disables
			// steering, shows the achievement text for 2 seconds through waitForAnimation1, and
			// sets IsObjective1Acheived so this block runs only once.
			if(ZombieKilled > 3 && !IsObjective1Acheived){
				DeadCount.TotalDead=0;
				DestinationClear=false;
				ZombieKilled=0;
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow Reach To Destination";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				ZombieKilled=0;
				// Reveals the level root's first child for the next step.
				Levels[2].gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		
			break;
		case 4:
			if(ZombieKilled > 5 && !IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow refuel The Vehicle";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				DeadCount.TotalDead=0;
				DestinationClear=false;
				ZombieKilled=0;
				Levels[3].gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		
			break;
		case 5:
			if(ZombieKilled > 6 && !IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow Reach To Destination";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				DeadCount.TotalDead=0;
				DestinationClear=false;
				ZombieKilled=0;
				Levels[4].gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		
			break;
		case 6:
			if(ZombieKilled > 8 && !IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow refuel The Vehicle";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				DeadCount.TotalDead=0;
				DestinationClear=false;
				ZombieKilled=0;
				Levels[5].gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		
			break;
		case 7:
			// Once IsObjective1Acheived is true, the outer test always passes, so the else branch
			// is checked every frame. Trace: 5 kills make TotalDead 5, which is > 4, so step one
			// runs and zeroes the counts. Then 3 more kills give 3 > 2, and with DestinationClear
			// true the level completes.
			if(ZombieKilled > 4 || IsObjective1Acheived){
				if(!IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow refuel The Vehicle";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				ZombieKilled=0;
				DeadCount.TotalDead=0;
				DestinationClear=false;
				Levels[6].gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if(ZombieKilled >2 && DestinationClear){
					if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
					{
						MoPubAds.showBanner();
					}
					PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
					Application.LoadLevel("LevelComplete");
				}
			}
		
			break;
		case 8:
			if(ZombieKilled > 5||IsObjective1Acheived){
				if(!IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow Reach To Destination";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				ZombieKilled=0;
				DeadCount.TotalDead=0;
				DestinationClear=false;
				Levels[7].gameObject.transform.GetChild(0).gameObject.SetActive(true);
				print ("1st"+DeadCount.TotalDead);
				print ("2nd"+ZombieKilled);
				}
				else if(ZombieKilled >3 && DestinationClear){
					print ("**"+ZombieKilled);
					if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
					{
						MoPubAds.showBanner();
					}
					PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
					Application.LoadLevel("LevelComplete");
				}
			}
		
			break;
		case 9:
			if(ZombieKilled > 6 || IsObjective1Acheived){
				if(!IsObjective1Acheived){
				UI_Control_Buttons.SetActive (true);
					DeadCount.TotalDead=0;
				DestinationClear=false;
				ObjectiveAcheivedAnimation.SetActive(true);
				Steering.SetActive(false);				
				ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow refuel The Vehicle";
				StartCoroutine(waitForAnimation1());
				IsObjective1Acheived=true;
				ZombieKilled=0;
				Levels[8].gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if(ZombieKilled >1 && DestinationClear){
					if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
					{
						MoPubAds.showBanner();
					}
					PlayerPrefs.SetInt("rate",(PlayerPrefs.GetInt("rate"))+1);
					Application.LoadLevel("LevelComplete");
				}
			}

			break;
		case 10:
			// Level 10 has three messages. After 5 kills, objective 1 is shown. Then 3 more kills
			// with DestinationClear show the objective-3 text and reveal child 1 of Levels[9],
			// instead of loading LevelComplete.
			if(ZombieKilled > 4 || IsObjective1Acheived){
				if(!IsObjective1Acheived){
					UI_Control_Buttons.SetActive (true);
					DeadCount.TotalDead=0;
					DestinationClear=false;
					ObjectiveAcheivedAnimation.SetActive(true);
					Steering.SetActive(false);					
					ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 1 Achieved\nNow refuel The Vehicle";
					StartCoroutine(waitForAnimation1());
					IsObjective1Acheived=true;
					ZombieKilled=0;
					Levels[9].gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if(ZombieKilled > 2 && DestinationClear){
					UI_Control_Buttons.SetActive (true);
					DestinationClear=false;
					ObjectiveAcheivedAnimation.SetActive(true);
					Steering.SetActive(false);					
					ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text="Objective 3 Achieved\nNow Reach To Destination";
					StartCoroutine(waitForAnimation1());
					Levels[9].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
			break;
		default :
			break;
		}
	}
}
