using UnityEngine;
using UnityEngine.UI;

public class livemenuscript : MonoBehaviour {

	public float translateX;
	public float rotateX;
	public GameObject target;
	public float y;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{		
		transform.Rotate(new Vector3(360f,360f,0));
		// Facing the raised target point and then stepping along local x moves the object around
		// it every frame.
		transform.LookAt(new Vector3(target.transform.position.x ,target.transform.position.y+y,target.transform.position.z));
		transform.Translate(translateX,0,0);
		transform.Rotate(0,rotateX,0);
	}
}
