using UnityEngine;

public class rotaterefule : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns a fixed 5 degrees per frame, so the speed depends on frame rate.
		gameObject.transform.Rotate (0,0,-5);

	}

}
