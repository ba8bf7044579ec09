/*
 * Resets the shared static kill tally when the scene starts and copies it into a UI text every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadCount : MonoBehaviour
{

  public Text CountText;


  public static int TotalDead = 0;

  void Start()
  {
      TotalDead = 0;
      CountText.text = TotalDead.ToString();
  }

  // Update is called once per frame
  void Update()
  {
      CountText.text = TotalDead.ToString();
  }
}
