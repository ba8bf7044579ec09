using UnityEngine;

public class RotationHelper : MonoBehaviour {
	public float multiplier = 1f;
	// Update is called once per frame
	void Update () {
		// Turns multiplier × 10 degrees per second about x, which is 10 by default.
		transform.Rotate(Vector3.right * (multiplier * 10)* Time.deltaTime);
	}
}
