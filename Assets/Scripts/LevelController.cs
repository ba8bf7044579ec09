/*
 * Handles the next, restart and home buttons and a rating prompt. Start shows the rating panel
 * when the "rate" streak equals 2, then resets the streak. Next and Home advance LevelNo and
 * UnLockedLevels in PlayerPrefs before loading the next scene, which reads LevelNo.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	public GameObject loading;
	public GameObject rate;
	public GameObject removeads;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("rate")==2)
		{
			rate.SetActive(true);
			PlayerPrefs.SetInt("rate",0);
		}
		AGameUtils.initAnalytics ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the remove-ads button hides as soon as the pref becomes 1.
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 1)
		{
			if(removeads.activeSelf)
			{
				removeads.SetActive(false);
			}
		}
	}

	public void OnNext()
	{
		loading.SetActive (true);
		int UnLockedLevels=PlayerPrefs.GetInt("UnLockedLevels");
		int LevelNo=PlayerPrefs.GetInt("LevelNo");
		// Trace: with 3 unlocked at level 3, both values become 4. Replaying level 2 with 5
		// unlocked moves only LevelNo, to 3. Level 10 with 10 unlocked wraps to 1.
		if (UnLockedLevels == LevelNo && UnLockedLevels < 10) {

			PlayerPrefs.SetInt ("UnLockedLevels", (UnLockedLevels + 1));
			PlayerPrefs.SetInt ("LevelNo", (LevelNo + 1));
		}
		else if(UnLockedLevels>LevelNo){
			if(LevelNo<10)
			{
				PlayerPrefs.SetInt("LevelNo", (LevelNo+1));
			}
		}
		else if(LevelNo==10){
			PlayerPrefs.SetInt("LevelNo", 1);
		}
		Application.LoadLevel ("Zombies Bus Attack");

	}

	public void OnRestart()
	{
		loading.SetActive (true);
		Application.LoadLevel ("Zombies Bus Attack");
		
	}

	public void OnHome()
	{
		int UnLockedLevels=PlayerPrefs.GetInt("UnLockedLevels");
		int LevelNo=PlayerPrefs.GetInt("LevelNo");
		if (UnLockedLevels == LevelNo && UnLockedLevels < 10) {
			
			PlayerPrefs.SetInt ("UnLockedLevels", (UnLockedLevels + 1));
			PlayerPrefs.SetInt ("LevelNo", (LevelNo + 1));
		}
		loading.SetActive (true);
		Application.LoadLevel ("MainMenu");

	}

	public void ButtonSound(AudioClip audio)
	{
		Camera.main.audio.PlayOneShot(audio);
	}

	public void OnFeedback() {
		AGameUtils.SendFeedbackMail ();
	}
	public void Onreview() {
		AGameUtils.rateUsLink ();
	}
	public void OnNo() {
		rate.SetActive(false);
	}
}
