/*
 * Drives the level-select screen from PlayerPrefs, where LevelNo holds the shown level (1 to 10)
 * and UnLockedLevels how many levels are open. Forward and backward step LevelNo, swap both
 * display sprites and call LevelLock, which shows the lock image (first child of
 * Level_Image_Display) for levels past UnLockedLevels. OnSelect then loads the game scene or opens
 * lockedDialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_LevelManager : MonoBehaviour {      
	 
	private int levelIndex;

	public GameObject lockedDialog;

	public GameObject Level_Image_Display;

	public GameObject LevelNo_Image_Display;

    public Sprite[]  NormalImages;	

    public Sprite[]  LevelNoImages;

	public GameObject loading;

	
	// Use this for initialization
	void Start () {

        AGameUtils.initAnalytics();

		// The shown level restarts at 1 each time this screen starts.
		PlayerPrefs.SetInt ("LevelNo" , 1);

	
		// GetInt gives 0 for a missing key, so a first run opens level 1.
		if(PlayerPrefs.GetInt("UnLockedLevels") == 0)
		{
			PlayerPrefs.SetInt("UnLockedLevels",1);
		}


		if(PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt ("LevelNo")){


			Level_Image_Display.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		}
		
	}
	



	public void OnForward(AudioClip ButtonSound){

		Camera.main.audio.PlayOneShot (ButtonSound);

		if(PlayerPrefs.GetInt("LevelNo") < 10 ){

			PlayerPrefs.SetInt ("LevelNo" , PlayerPrefs.GetInt("LevelNo") +1 );

			// Sprite index is LevelNo minus 1: LevelNo 10 reads index 9, so both arrays need at
			// least 10 sprites.
			levelIndex = PlayerPrefs.GetInt("LevelNo") - 1 ;

			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[levelIndex];


			LevelNo_Image_Display.GetComponent<Image>().sprite = LevelNoImages[levelIndex];

			LevelLock();

		}

	} // Onfor Ward ends



	public void OnBackward(AudioClip ButtonSound){

		Camera.main.audio.PlayOneShot (ButtonSound);

		
		if(PlayerPrefs.GetInt("LevelNo") > 1 ){
			
			PlayerPrefs.SetInt ("LevelNo" , PlayerPrefs.GetInt("LevelNo") -1 );
			levelIndex = PlayerPrefs.GetInt("LevelNo") - 1 ;
			
			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[levelIndex];

			LevelNo_Image_Display.GetComponent<Image>().sprite = LevelNoImages[levelIndex];

			LevelLock();
			
		}else {

			print ("no");
		}


	}// OnBackward ends

	

	public void OnSelect(AudioClip ButtonSound){

		Camera.main.audio.PlayOneShot (ButtonSound);
		

		// Lock state is read back from the image on the object named Level_Locked, not from
		// PlayerPrefs.
		if(GameObject.Find("Level_Locked").GetComponent<Image>().enabled == false){

			if(loading)
			{
				loading.SetActive(true);
			}

			Application.LoadLevel ("Zombies Bus Attack");
			
		}else {


			lockedDialog.SetActive(true);
		}
		



	}


	void LevelLock()
	{
		// Example: with 3 levels unlocked, LevelNo 3 hides the lock and LevelNo 4 shows it.
		if(PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt ("LevelNo"))
		{		

			Level_Image_Display.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			
			
		}else {

			Level_Image_Display.transform.GetChild (0).GetComponent<Image> ().enabled = true;

		}

	}

	public void OnBack(AudioClip ButtonSound){
		Camera.main.audio.PlayOneShot (ButtonSound);
		Application.LoadLevel (0);
		
	}	

	public void OnOK(AudioClip ButtonSound){
		
		Camera.main.audio.PlayOneShot (ButtonSound);

		lockedDialog.SetActive(false);
		
	}

}
