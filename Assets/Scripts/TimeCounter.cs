/*
 * Counts time down each frame and shows it as minutes:seconds in TimerMinutesText; once time is
 * 0.4 or below, it sets the rate preference to 0 and loads the LevelFail scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	private float TimerForMinutes;

	private float TimerForSeconds;

	public float time;

	public Text TimerMinutesText;


	private bool isAdDisplayed; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (time > 0.4f) {

            time -= Time.deltaTime;
            TimerForMinutes = Mathf.Floor (time / 60);
            // Example: 125.7 left shows 02:05.
            TimerForSeconds = Mathf.Floor (time % 60);
            TimerMinutesText.text = TimerForMinutes.ToString ("00") + ":" + TimerForSeconds.ToString ("00");

		} else if (time < 0.5) {

			GameOver();

		}
	}

	public void GameOver(){

        PlayerPrefs.SetInt ( "rate" , 0);
		Application.LoadLevel ("LevelFail");

	}
}
