/*
 * Reacts to the car entering a destination trigger according to the level number read from
 * PlayerPrefs in Start. In levels 3 to 5 the level ends at once: a banner is shown unless the
 * remove-ads pref is set, the stored rate counter goes up by one, and the LevelComplete scene
 * loads. Levels 6 to 10 instead untag the trigger, hide the indicator and steering, show an
 * objective message and start waitForAnimation, which restores the controls after two seconds.
 * Levels 7 to 10 also zero the static kill counters in DeadCount and GameController and set
 * GameController.DestinationClear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DestinationColiderScript : MonoBehaviour
{

  /// <summary>
  /// Read once in Start; a level outside 3 to 10 makes destination triggers do nothing.
  /// </summary>
  int LevelNo;
  GameObject Fule_bar;
  public GameObject ObjectiveAcheivedAnimation, Steering, UI_Control_Buttons;
  public AudioSource FuleSound;

  // Start is called before the first frame update
  void Start()
  {
      // GameObject.Find returns only active objects, so the bar has to be active when Start runs.
      Fule_bar = GameObject.Find("Fule_bar");
      LevelNo = PlayerPrefs.GetInt("LevelNo");
  }

  /// <summary>
  /// After two seconds this swaps the control buttons back for the steering and hides the objective
  /// message.
  /// </summary>
  IEnumerator waitForAnimation()
  {
      yield return new WaitForSeconds(2f);
      Steering.SetActive(true);
      UI_Control_Buttons.SetActive(false);
      ObjectiveAcheivedAnimation.SetActive(false);
      // WaitForSeconds counts scaled time, so this wait only ends while timeScale is above zero.
      Time.timeScale = 1;
  }

  // On reaching a destination, either completes the level or, depending on the level,
  // announces the next objective and refills the fuel.
  void OnTriggerEnter(Collider other)
  {
      // Either tag passes here; levels 6 and 10 tell them apart to choose between a mid-level
      // objective and finishing.
      if (other.collider.tag == "Destination" || other.collider.tag == "Destination1")
      {
          if (LevelNo == 3)
          {
              // The banner shows only when the remove-ads pref reads 0, which is also what GetInt
              // returns for a missing key.
              if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0) { MoPubAds.showBanner(); }
              // Each completion adds one to the stored "rate" counter.
              PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
              Application.LoadLevel("LevelComplete");
          }
          else if (LevelNo == 4)
          {
              if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0) { MoPubAds.showBanner(); }
              PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
              Application.LoadLevel("LevelComplete");
          }
          else if (LevelNo == 5)
          {
              if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0) { MoPubAds.showBanner(); }
              PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
              Application.LoadLevel("LevelComplete");
          }
          else if (LevelNo == 6)
          {
              // In level 6 a Destination trigger gives the mid-level objective, while a
              // Destination1 trigger finishes the level.
              if (other.collider.tag == "Destination")
              {
                  // Untagging makes later entries into this collider fail the tag check, so the
                  // objective fires only once.
                  other.collider.tag = "Untagged";
                  // Find returns null for an inactive object, so the Indicator must still be
                  // active at this point.
                  GameObject.Find("Indicator").SetActive(false);
                  Steering.SetActive(false);
                  UI_Control_Buttons.SetActive(true);
                  ObjectiveAcheivedAnimation.SetActive(true);
                  ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Objective 2 Achieved\nNow Reach To Destination";
                  StartCoroutine(waitForAnimation());
                  Fule_bar.transform.localScale = new Vector3(1, 1, 1);
                  FuleSound.Play();
                  // Enables the second child of the level6 object once the objective is shown.
                  GameObject.Find("level6").gameObject.transform.GetChild(1).gameObject.SetActive(true);
              }
              else
              {
                  if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0) { MoPubAds.showBanner(); }
                  PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
                  Application.LoadLevel("LevelComplete");
              }
          }
          else if (LevelNo == 7)
          {
              // Level 7 untags and advances whichever destination tag was hit, so it never
              // finishes the level from this script.
              other.collider.tag = "Untagged";
              GameObject.Find("Indicator").SetActive(false);
              Steering.SetActive(false);
              UI_Control_Buttons.SetActive(true);
              ObjectiveAcheivedAnimation.SetActive(true);
              ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Objective 2 Achieved\nNow Kill More 3 Zombies";
              StartCoroutine(waitForAnimation());
              Fule_bar.transform.localScale = new Vector3(1, 1, 1);
              FuleSound.Play();
              // Zeroing both counters restarts the kill count for the next objective.
              DeadCount.TotalDead = 0;
              GameController.ZombieKilled = 0;
              GameController.DestinationClear = true;
          }
          else if (LevelNo == 8)
          {
              other.collider.tag = "Untagged";
              GameObject.Find("Indicator").SetActive(false);
              Steering.SetActive(false);
              UI_Control_Buttons.SetActive(true);
              ObjectiveAcheivedAnimation.SetActive(true);
              // Unlike levels 7 and 9, level 8 leaves the fuel bar and fuel sound untouched.
              ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Objective 2 Achieved\nNow Kill More 4 Zombies";
              StartCoroutine(waitForAnimation());
              DeadCount.TotalDead = 0;
              GameController.ZombieKilled = 0;
              print("---" + DeadCount.TotalDead);
              print(GameController.ZombieKilled);
              GameController.DestinationClear = true;
          }
          else if (LevelNo == 9)
          {
              other.collider.tag = "Untagged";
              GameObject.Find("Indicator").SetActive(false);
              Steering.SetActive(false);
              UI_Control_Buttons.SetActive(true);
              ObjectiveAcheivedAnimation.SetActive(true);
              ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Objective 2 Achieved\nNow Kill 2 More Zombies";
              StartCoroutine(waitForAnimation());
              Fule_bar.transform.localScale = new Vector3(1, 1, 1);
              FuleSound.Play();
              DeadCount.TotalDead = 0;
              GameController.ZombieKilled = 0;
              GameController.DestinationClear = true;
          }else if (LevelNo == 10)
          {
              print("wait4");
              // As in level 6, Destination starts the kill objective and Destination1 finishes the
              // level.
              if (other.collider.tag == "Destination")
              {
                  print("wait5");
                  other.collider.tag = "Untagged";
                  DeadCount.TotalDead = 0;
                  GameController.ZombieKilled = 0;
                  GameObject.Find("Indicator").SetActive(false);
                  Steering.SetActive(false);
                  UI_Control_Buttons.SetActive(true);
                  ObjectiveAcheivedAnimation.SetActive(true);
                  ObjectiveAcheivedAnimation.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Objective 2 Achieved\nNow Kill 3 More Zombies";
                  StartCoroutine(waitForAnimation());
                  Fule_bar.transform.localScale = new Vector3(1, 1, 1);
                  FuleSound.Play();
                  GameController.DestinationClear = true;
              }
              else
              {
                  if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0) { MoPubAds.showBanner(); }
                  PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
                  Application.LoadLevel("LevelComplete");
              }
          }
          
      }
  }
}
