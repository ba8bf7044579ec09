using UnityEngine;

public class RotateLoockAt : MonoBehaviour {

	public Transform target;
	public float damping = 1.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(target)
		{
			Vector3 direction = target.position - transform.position;
			// Zeroing y limits turning to the vertical axis, so the object never tilts up or down.
			direction.y=0;
			Quaternion rotation = Quaternion.LookRotation(direction);
			// Each frame turns a deltaTime * damping share of the remaining angle, about 1/60 at
			// 60 fps with damping 1.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

	}
}
