/*
 * Runs the level selection screen. Start hides every level panel, makes the level buttons
 * clickable by giving them colliders, and starts or stops the music from the stored SoundEnabled
 * value. Update casts a ray from HUDCamera on each left click and branches on the tag of the
 * object hit. A tag "1" to "10" records the level, its zombie count and a score, then shows that
 * level's panel and the Next button. "Next" shows the loading object and loads the level's scene,
 * while "Back" and Escape return to MainMenu. Next stays hidden until a level tag has been
 * clicked, so a level is always picked before Next can be hit.
 */
using UnityEngine;

/// <summary>
/// Levels.
/// </summary>
public class Levels : MonoBehaviour
{
	/// <summary>
	/// The HUD camera.
	/// </summary>
public Camera HUDCamera;

	/// <summary>
	/// The unlocked level.
	/// </summary>
	int UnlockedLevel;

	/// <summary>
	/// The level.
	/// </summary>
	public GameObject Level;


    public GameObject Loading;
    public GameObject backButton;
    public GameObject nextButton;

	/// <summary>
	/// The downnumber.
	/// </summary>
	int downNumber;

	/// <summary>
	/// The upnumver.
	/// </summary>
	int upNumver;

	/// <summary>
	/// The levels array.
	/// </summary>
		public GameObject[] LevelsArray;

	/// <summary>
	/// The number of levels.
	/// </summary>
	int numberOfLevels= 10;

	/// <summary>
	/// The button sound.
	/// </summary>
	public AudioClip buttonSound;


	/// <summary>
	/// The UP.
	/// </summary>
	GameObject up;

	/// <summary>
	/// The down.
	/// </summary>
	GameObject down;
	// Use this for initialization
	void Start()
	{
		// Clears the zombie count so no count is set until a level tag is clicked.
		Constants.noOfZombies = 0;
	
		// Requires LevelsArray to hold at least numberOfLevels (10) entries, or this loop throws
		// IndexOutOfRangeException.
		for (int i=0; i<numberOfLevels; i++)
			LevelsArray [i].SetActive (false);
		// Writes numberOfLevels under the unlock key only when the key is absent. The stored value
		// is not read back, because UnlockedLevel is set straight to numberOfLevels, so all 10
		// levels count as unlocked.
		if (!PlayerPrefs.HasKey (Constants.Player_Last_Unlock))
						PlayerPrefs.SetInt (Constants.Player_Last_Unlock, numberOfLevels);
		UnlockedLevel = numberOfLevels; 
		
		// Each child of Level with an index below UnlockedLevel has its own first child hidden and
		// gets a collider; children at index 10 or higher get neither. Each such child must have
		// at least one child of its own, or GetChild(0) throws.
		for (int i=0; i<Level.transform.GetChildCount(); i++) {
			if (i < UnlockedLevel) {
					
					(Level.transform.GetChild (i)).transform.GetChild (0).gameObject.SetActive (false);
				// Physics.Raycast in Update only reports objects with a collider, so without this
				// 1.2-unit box a level button's tag branch could never run.
				Level.transform.GetChild (i).gameObject.AddComponent<BoxCollider>().size=new Vector3(1.2F,1.2F,1.2F);
			}
			
		}
		// A stored value of 1 stops this object's audio; any other value plays it, including a
		// missing key, which GetInt reads as 0. The click sounds below play only when the value is
		// exactly 0.
		if (PlayerPrefs.GetInt ("SoundEnabled") == 1)
			audio.Stop ();
		else
			audio.Play ();
		// Next stays hidden until a level tag is clicked in Update.
		nextButton.SetActive (false);
		Constants.noOfZombies = 0;
	}
	
	// Update is called once per frame
	void Update()
	{ 
		// Escape returns to MainMenu whether or not a level has been picked.
		if (Input.GetKeyDown (KeyCode.Escape))
						Application.LoadLevel ("MainMenu");
		if (Input.GetMouseButtonDown (0)) {
		
			RaycastHit hit;
			// The ray starts at HUDCamera through the mouse position, and only the first collider
			// it hits is tested.
			Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
                // Each level tag sets Level, the zombie count and the "score" pref, and activates
                // only its own panel. Zombie and score values by tag: 1 gives 1 and 2, 2 gives 3
                // and 4, 3 gives 6 and 5, 4 gives 9 and 6, 5 gives 12 and 8, 6 gives 16 and 10, 7
                // gives 20 and 8, 8 gives 25 and 10, 9 gives 28 and 6, and 10 gives 35 and 12.
                if (hit.transform.tag == "1")
                {
                    Constants.noOfZombies = 1;
                    Constants.Steering_Flag = true;
                    Constants.Level = 1;
					nextButton.SetActive(true);
                    // The score goes into PlayerPrefs rather than Constants, so it outlives the
                    // scene load triggered by Next.
                    PlayerPrefs.SetInt("score", 2);
                    // Every entry is set explicitly, so a panel shown by an earlier pick is hidden
                    // again and exactly one panel is visible.
                    LevelsArray[0].SetActive(true);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
					{
						audio.PlayOneShot(buttonSound);
					}
                }
                else if (hit.transform.tag == "2")
                {
                    Constants.noOfZombies = 3;
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
                    Constants.Level = 2;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(true);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 4);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);
				}
	            else if (hit.transform.tag == "3")
	            {
	                Constants.noOfZombies = 6;
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
                    Constants.Level = 3;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(true);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 5);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "4")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 4;
					Constants.noOfZombies = 9;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(true);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 6);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "5")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 5;
					Constants.noOfZombies = 12;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(true);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 8);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "6")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 6;
					Constants.noOfZombies = 16;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(true);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 10);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "7")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 7;
					Constants.noOfZombies = 20;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(true);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 8);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "8")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 8;
					Constants.noOfZombies = 25;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(true);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 10);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "9")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 9;
					Constants.noOfZombies = 28;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(true);
                    LevelsArray[9].SetActive(false);
                    PlayerPrefs.SetInt("score", 6);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
				else if (hit.transform.tag == "10")
				{
					nextButton.SetActive(true);
                    Constants.Steering_Flag = true;
					Constants.Level = 10;
					Constants.noOfZombies = 35;
                    LevelsArray[0].SetActive(false);
                    LevelsArray[1].SetActive(false);
                    LevelsArray[2].SetActive(false);
                    LevelsArray[3].SetActive(false);
                    LevelsArray[4].SetActive(false);
                    LevelsArray[5].SetActive(false);
                    LevelsArray[6].SetActive(false);
                    LevelsArray[7].SetActive(false);
                    LevelsArray[8].SetActive(false);
                    LevelsArray[9].SetActive(true);
                    PlayerPrefs.SetInt("score", 12);
					if (PlayerPrefs.GetInt("SoundEnabled") == 0)
						audio.PlayOneShot(buttonSound);	
				}
            
            else
            {
                // Any hit without a level tag hides Next, including Back, Next and videobutton.
                // The checks below are separate ifs, so those tags are still handled on the same
                // click.
                nextButton.SetActive(false);
            }
				// Plays the click sound before the scene change, subject to the same SoundEnabled
				// 0 rule.
				if (hit.transform.tag == "Back") {
						if (PlayerPrefs.GetInt ("SoundEnabled") == 0)
							audio.PlayOneShot (buttonSound);	
						Application.LoadLevel ("MainMenu");
				}

			

			// The video button only writes a log line.
			if (hit.transform.tag == "videobutton") {
						Debug.Log ("Video button pressed");
				}
			// Next is only active after a level tag was clicked here, so Constants.Level holds the
			// last level picked on this screen. LoadingScreen runs first so the loading object is
			// shown before the load starts.
			if (hit.transform.tag == "Next") {
				if (PlayerPrefs.GetInt ("SoundEnabled") == 0)
					audio.PlayOneShot (buttonSound);	
			    Debug.Log(hit.transform.tag);
                LoadingScreen();
	            // Loads by build index Level+1, so level n's scene must sit at index n+1. Level 3
	            // loads index 4. GameController plays the level stored as "LevelNo".
	            PlayerPrefs.SetInt("LevelNo", Constants.Level);
	            Application.LoadLevel(Constants.Level+1);
				}				
								
			
			}
		}
		
	}

    /// <summary>
    /// Shows the loading object and deactivates the back button, so a raycast can no longer hit
    /// Back while the next scene loads.
    /// </summary>
    void LoadingScreen() 
    {
        Loading.SetActive(true);
        backButton.SetActive(false);
    }
}
