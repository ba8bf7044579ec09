/*
 * Main menu buttons. When ads are not removed, Start sets up the banner and preloads both
 * interstitials, and Play shows one before opening level selection.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	public GameObject exitmenu;
	public GameObject removeads;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.topLeft);
			
			
			MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
			
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			AGameUtils.initAnalytics ();
		}
	}
	public void OnPlay()
	{
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}
		Application.LoadLevel ("LevelSelection");
		
	}
	public void OnMoreApps(){
		Application.OpenURL (AGameUtils.MORE_APPS_URL);
	}
	
	public void OnYes()
	{
		Application.Quit ();
	}
	public void OnNo(){
		exitmenu.SetActive (false);
	}
	public void ButtonSound(AudioClip audio)
	{
		Camera.main.audio.PlayOneShot (audio);
		
	}
	void Update()
	{
		// Escape opens the exit dialog, showing the start interstitial first when ads are on; Yes
		// then quits.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			}
			exitmenu.SetActive (true);
		}
		// Polled every frame, so the remove-ads button hides once the pref turns 1.
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 1)
		{
			if(removeads.activeSelf)
			{
				removeads.SetActive(false);
			}
		}
	}
}
