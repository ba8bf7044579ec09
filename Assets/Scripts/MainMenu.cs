/*
 * Runs the main menu. Start resets the time scale and pause flag, seeds missing prefs and sets the
 * sound icons and music from SoundEnabled. The public handlers share two flags, exitPressed and
 * RateUsPressed: while either popup is open, most handlers do nothing. Escape opens the exit popup
 * unless the rate popup is open. No clears exitPressed and Later clears RateUsPressed, which
 * re-enables the other handlers.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject backButtonPopup;
	public GameObject RateUsPopUp;
	 bool gameend= false;
	bool exitPressed=false;
	 bool RateUsPressed=false;
	public AudioClip buttonSound;


	// Use this for initialization
	void Start () {
		gameend=false;
		RateUsPopUp.SetActive(false);
		backButtonPopup.SetActive(false);
        			// Resets the time scale to 1, so a pause from an earlier scene does not freeze
        			// this menu.
        			Time.timeScale=1;
					 Constants.gamepause=false;
		
		if(!PlayerPrefs.HasKey(Constants.Player_Last_Unlock))
			PlayerPrefs.SetInt(Constants.Player_Last_Unlock,1);

		if (!PlayerPrefs.HasKey(Constants.SoundValue))
			PlayerPrefs.SetInt(Constants.SoundValue,1);

		// A value of 1 means the music is stopped and soundOff is shown; any other value plays it.
		if (PlayerPrefs.GetInt ("SoundEnabled") == 1) {
				soundOff.SetActive(true);
				soundOn.SetActive(false);
				audio.Stop ();
		} else {
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			audio.Play ();
		}

		

	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("sound value :" + PlayerPrefs.GetInt ("SoundEnabled"));
	if(Input.GetKeyDown(KeyCode.Escape)&& !RateUsPressed)
		{
			exitPressed=true;
			backButtonPopup.SetActive(true);
		
		}
		if (Input.GetMouseButtonDown (0))
		{
		}
	
	}

	public void Yes()
	{
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);	
				
		Application.Quit();
				// Application.Quit has no effect in the editor, so the time scale set here still
				// takes effect there.
				Time.timeScale=0;
	}
	
	public void No()
	{
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);
		Time.timeScale=1;
		backButtonPopup.SetActive(false);
		exitPressed=false;
	}

	public void MoreApps (){
		if(!exitPressed && !RateUsPressed)
		{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);
		}
	}
	public void RateUs (){
		if(!exitPressed && !RateUsPressed)
		{
			RateUsPressed=true;
			RateUsPopUp.SetActive(true);
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);
		}
	}
	
	
	
	
	
	
	public void Next()
	{
		
		if(!exitPressed && !RateUsPressed)
		{
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);
		Debug.Log("hi");
		Application.LoadLevel("LevelSelection");
		}
		
	}
	public void SoundOff()
	{
		
		if(!exitPressed && !RateUsPressed)
		{
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);
		// The click sound is chosen from the value stored before this write, so it plays only if
		// the sound was already on.
		PlayerPrefs.SetInt("SoundEnabled",0);
		PlayerPrefs.Save ();
		soundOff.SetActive(false);
		soundOn.SetActive(true);
		audio.Play ();
		}
		
		
	}
	public void SoundOn()
	{
		if(!exitPressed && !RateUsPressed)
		{
			if(PlayerPrefs.GetInt("SoundEnabled")==0)
				audio.PlayOneShot(buttonSound);
				soundOff.SetActive(true);
				soundOn.SetActive(false);
			// The icons change before the stored value does, and the stored value is saved at once
			// so it survives a restart.
			PlayerPrefs.SetInt("SoundEnabled",1);
			PlayerPrefs.Save ();
			audio.Stop ();
		}
	}
	
	public void LikeIt()
	{
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombieattack");
	}

	public void Later()
	{
		
		RateUsPressed=false;
		if(PlayerPrefs.GetInt("SoundEnabled")==0)
			audio.PlayOneShot(buttonSound);	
		RateUsPopUp.SetActive(false);
	}

}
