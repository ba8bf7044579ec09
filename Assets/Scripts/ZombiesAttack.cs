/*
 * Makes a zombie latch onto a bus spot and drain the player's health. Until attached, Update casts
 * 7-unit rays from rayPosition forward, then left, then right. A hit tagged Bus1 claims that spot:
 * its BoxCollider is disabled and hoMove is stopped, and the zombie moves onto it, joins the
 * object named Bus, plays attack1 and faces it. From then on, decreaseHealth repeats each second.
 */
using UnityEngine;

public class ZombiesAttack : MonoBehaviour {

	public float zombposition;
	Ray ray;
	
	RaycastHit hit;

	public GameObject rayPosition;

	bool isConnected;

	bool isNotConnected; 

	bool boxColliderOn ;

	GameObject box; 

	hoMove homove;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		if(isConnected == false)
		{
			
			// Ray on Bus's Left And Right Side //
			
			if (Physics.Raycast(rayPosition.transform.position, rayPosition.transform.TransformDirection(Vector3.forward), out hit, 7))
			{
				
				
				if(hit.collider.tag == "Bus1")
				{
					
					if(isConnected == false)
					{
						// A disabled collider is missed by later rays, other zombies' included;
						// box keeps it for re-enabling.
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
						box =  hit.collider.gameObject;

						homove = gameObject.GetComponent<hoMove>();

						if(homove != null)
						{
						gameObject.GetComponent<hoMove>().Stop();
						gameObject.GetComponent<hoMove>().enabled = false;
						}
						transform.position = Vector3.MoveTowards(transform.position, hit.collider.gameObject.transform.position, 10 );
						
						isConnected = true;
						
						gameObject.transform.parent = GameObject.Find("Bus").transform;
						
						animation.Play("attack1");
						
						transform.LookAt(hit.collider.gameObject.transform.position);
						
					}
					
				}
				
			}else if (Physics.Raycast(rayPosition.transform.position, rayPosition.transform.TransformDirection(Vector3.left), out hit, 7))
			{
				
				
				if(hit.collider.tag == "Bus1")
				{
					if(isConnected == false)
					{
						print ("Left");
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
						box =  hit.collider.gameObject;

						homove = gameObject.GetComponent<hoMove>();
						
						if(homove != null)
						{
							gameObject.GetComponent<hoMove>().Stop();
							gameObject.GetComponent<hoMove>().enabled = false;
						}
						transform.position = Vector3.MoveTowards(transform.position, hit.collider.gameObject.transform.position, 10 );
						
						isConnected = true;
						
						gameObject.transform.parent = GameObject.Find("Bus").transform;
						
						animation.Play("attack1");
						
						transform.LookAt(hit.collider.gameObject.transform.position);
						
						
						
						
					}
				}
				
			}else if (Physics.Raycast(rayPosition.transform.position, rayPosition.transform.TransformDirection(Vector3.right), out hit, 7))
			{
				
				
				if(hit.collider.tag == "Bus1")
				{
					
					if(isConnected == false)
					{
						print ("Right");
						
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
						box =  hit.collider.gameObject;

						homove = gameObject.GetComponent<hoMove>();
						
						if(homove != null)
						{
							gameObject.GetComponent<hoMove>().Stop();
							gameObject.GetComponent<hoMove>().enabled = false;
						}
						transform.position = Vector3.MoveTowards(transform.position, hit.collider.gameObject.transform.position, 10 );
						
						isConnected = true;
						
						gameObject.transform.parent = GameObject.Find("Bus").transform;
						
						animation.Play("attack1");
						
						transform.LookAt(hit.collider.gameObject.transform.position);
						
						
						
						
					}
					
				}
				
				
			}

			
			if(isConnected == true && isNotConnected == false)
			{
				isNotConnected = true;
			}
			
			if(isConnected == true)
			{
				// Reached only in the attaching frame, because the outer check fails on every
				// later frame. Each zombie therefore starts one repeat: first after 2 seconds,
				// then every second.
				InvokeRepeating("decreaseHealth",2,1.0f);
			}
		}

		// Checked every frame, attached or not; needs a ZombiesDie component on this object.
		if(box != null && gameObject.GetComponent<ZombiesDie>().zombiesDie){

			box.GetComponent<BoxCollider>().enabled = true;

		}


	}
	
	public void decreaseHealth(){
		
		if(gameObject){


			GameObject healthbar;
			
			healthbar= GameObject.Find("Health_bar_red");
			
			// Each call takes 0.003 off the bar's x scale; from 1, one zombie alone pushes it
			// below 0 on the 334th call, and every attached zombie drains it at once.
			healthbar.transform.localScale += new Vector3(-0.003f, 0,0);
			
			if(healthbar.transform.localScale.x < 0.0f )
			{
				
				Application.LoadLevel("LevelFail");
				
			}

		}
		
	}

}
