using UnityEngine;

/// <summary>
/// Keeps its own zombie counts, separate from the static ones in Constants.
/// </summary>
public class BusHealth : MonoBehaviour {
    int noOfZombies;
    int count;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {


    }
}
