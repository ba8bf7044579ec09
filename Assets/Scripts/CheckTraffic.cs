using UnityEngine;

public class CheckTraffic : MonoBehaviour
{

  public GameObject rayPosition;
  Ray ray;
  RaycastHit hit;
  bool isConnected;
  bool isNotConnected;


  Transform[] Wheels;

  void Start()
  {
  }

  // Casts a ray ahead of the car; while a bus is within 7 units the car's path and
  // wheel animations are paused, and they resume once the lane is clear.
  void Update()
  {
      if (Physics.Raycast(rayPosition.transform.position, rayPosition.transform.TransformDirection(Vector3.forward), out hit, 7))
      {
          // Only a bus stops the car; any other collider within range is ignored, and a hit on a
          // non-bus does not resume a paused car.
          if (hit.collider.tag == "Bus" || hit.collider.tag == "Bus1")
          {
              // The flag makes the pause and animation stops run once per blocking episode rather
              // than every frame the bus stays in view.
              if (isConnected == false)
              {
                  print("hit to bus");

                  // Children 1 to 4 are assumed to be the wheels, each carrying a legacy
                  // Animation; a different child order stops the wrong objects.
                  this.transform.gameObject.GetComponent<hoMove>().Pause();
                  gameObject.transform.GetChild(1).animation.Stop();
                  gameObject.transform.GetChild(2).animation.Stop();
                  gameObject.transform.GetChild(3).animation.Stop();
                  gameObject.transform.GetChild(4).animation.Stop();

                  isConnected = true;
              }
          }
      }
      else
      {
          // Resuming needs the ray to hit nothing at all within 7 units, so a nearer non-bus
          // obstacle keeps the car paused.
          if (isConnected == true)
          {
              isConnected = false;
              gameObject.transform.GetChild(1).animation.Play();
              gameObject.transform.GetChild(2).animation.Play();
              gameObject.transform.GetChild(3).animation.Play();
              gameObject.transform.GetChild(4).animation.Play();

              this.transform.gameObject.GetComponent<hoMove>().Resume();
          }

      }
  }
}
