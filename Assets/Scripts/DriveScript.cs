using UnityEngine;

/// <summary>
/// Drive script. Used for driving the bus.
/// </summary>
public class DriveScript : MonoBehaviour {
	
	/// <summary>
	/// The front wheels of bus.
	/// </summary>
	public Transform[] frontWheels;


    public Transform[] powerWheels;
	/// <summary>
	/// All the wheels.
	/// </summary>
	public Transform[] wheels;
	
	/// <summary>
	/// The visible wheels.
	/// </summary>
	public Transform[] visibleWheels;
		
	/// <summary>
	/// The engine start factor.
	/// </summary>
	public float engineStart;
	
	/// <summary>
	/// The current power.
	/// </summary>
	public float power;
	
	/// <summary>
	/// The brake.
	/// </summary>
	public float brake;
	
	/// <summary>
	/// The steer.
	/// </summary>
	public float steer;
	
	/// <summary>
	/// The bus speed.
	/// </summary>
	public float busSpeed;
	
	/// <summary>
	/// The race on.
	/// </summary>
	public bool raceOn;
	
	/// <summary>
	/// The accelerator.
	/// </summary>
	public float accelerator;
	
	/// <summary>
	/// The engine power.
	/// </summary>
	public float enginePower=30f;
	
	/// <summary>
	/// The brake value.
	/// </summary>
	public float brakeValue=0.05f;
	
	/// <summary>
	/// The value of max steer angle.
	/// </summary>
	public float maxSteer=25;
	
	/// <summary>
	/// The divider. 
	/// </summary>
	public float divider=10;
	
	/// <summary>
	/// The hit.
	/// </summary>
	private RaycastHit hit;
	
	/// <summary>
	/// The ray.
	/// </summary>
	private Ray myRay;
	
	/// <summary>
	/// The hud camera object.
	/// </summary>
	private GameObject hudCameraObj;
	
	/// <summary>
	/// The hud script.
	/// </summary>
	private HudCameraScript hudScript;
	
	/// <summary>
	/// The platform the game runs on.
	/// </summary>
	int Platform;

     GameObject gameplay;

    /// <summary>
    /// Centre of mass used while driving; centerOfMass_brake replaces it while braking.
    /// </summary>
    public Vector3 centerOfMass_;
    public Vector3 centerOfMass_brake;
    Vector3 CenterOfMass;
    /// <summary>
    /// How far the front visible wheels have rolled, in degrees.
    /// </summary>
    float frontWheelRoll;

	// Use this for initialization
	void Start () {
        // This overrides both the inspector value and the initializer of 30, so full throttle is
        // 100 torque.
        enginePower = 100.0f;
        CenterOfMass=centerOfMass_;
		Platform=(int)Application.platform;
		hudCameraObj = GameObject.Find("Hud Camera");
		// Needs an object named "Hud Camera" with HudCameraScript; if Find returns null, this line
		// throws.
		hudScript=(HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
        for (int i=0; i<frontWheels.Length; i++)
        {
            // Front wheels start straight before the first frame.
            WheelCollider myWheelCollider = (WheelCollider)frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
            myWheelCollider.steerAngle = 0;

        }
		
	}
	
	// Update is called once per frame
	void Update () {


        // Applies the centre of mass chosen on the previous frame, so a brake press shifts it one
        // frame later.
        gameObject.rigidbody.centerOfMass=CenterOfMass;


        Vector3 worldUp = gameObject.transform.TransformDirection(Vector3.up);
        Vector3 worldForward = gameObject.transform.TransformDirection(Vector3.forward);
        power = accelerator * enginePower * engineStart;
        // The Vertical axis runs from -1 to 1, so with enginePower 100 motor torque runs from -100
        // to 100; negative drives backwards.
        power = Input.GetAxis("Vertical") * enginePower;
        // Full left gives -25 degrees and full right gives 25 with the default maxSteer.
        steer = Input.GetAxis("Horizontal") * maxSteer;
        if (Input.GetKey("space"))
            {
                applyBreak();
            }

            else
            {
                releaseBreak();
            
            }
       
        
        
        for (int i=0; i<frontWheels.Length; i++)
        {
            WheelCollider myWheelCollider =(WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
            myWheelCollider.steerAngle=steer;
        }
        
		
	// Braking also takes the motor torque off the power wheels, so the engine does not drive
	// against the brake.
	if(brake>0 )
	    {
            CenterOfMass = centerOfMass_brake;
            
           
            for(int i=0; i<frontWheels.Length; i++)
            {
                WheelCollider myWheelCollider =(WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
               
                // Front wheels get half the torque of the power wheels: brake 100 gives 50 at the
                // front and 100 at the rear.
                myWheelCollider.brakeTorque=brake/2;
                
            }
	    	for(int i=0; i<powerWheels.Length; i++)
            {
                WheelCollider myWheelCollider =(WheelCollider) powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
               
                myWheelCollider.brakeTorque=brake;
                myWheelCollider.motorTorque=0;
            } 
			
		
			
				
	    }
		else
		{ 
		
            CenterOfMass = centerOfMass_;
		 	for(int i=0; i<frontWheels.Length; i++)
            {
                WheelCollider myWheelCollider =(WheelCollider) frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
                myWheelCollider.brakeTorque=0;
                
            }
            // The wheels array covers every wheel, so this clears any brake torque left on wheels
            // outside the other two arrays.
            for (int i=0; i<wheels.Length; i++)
        	{
           
        
            	GetCollider(i).brakeTorque=0;
        
            }
            
            
            for(int i=0; i<powerWheels.Length; i++)
            {
                WheelCollider myWheelCollider =(WheelCollider) powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
                myWheelCollider.motorTorque=power;
            }
      	
        }
		
		 // Reads wheels[1], so wheels needs at least two entries. rpm times 6 is degrees per
		 // second: 60 rpm spins a wheel 360 degrees a second.
		 busSpeed=GetCollider(1).rpm;
		  frontWheelRoll+=busSpeed*6*Time.deltaTime;
		   
		 // Visible wheels 0 and 1 show their roll and the steer angle; the loop below only rolls
		 // indices 2 and up.
		 getVisibleWheel(0).transform.localRotation=Quaternion.Euler(frontWheelRoll,  steer, 0);
		 getVisibleWheel(1).transform.localRotation=Quaternion.Euler(frontWheelRoll,  steer, 0);
		  for (int i=2; i<visibleWheels.Length; i++)
		   {
			   getVisibleWheel(i).transform.Rotate(busSpeed*6*Time.deltaTime,0,0);
		   }
		
		 
		
	}
	
	/// <summary>
	/// Applies the break.
	/// </summary>
	public  void applyBreak()
	{
        // Brake torque scales with mass: a mass of 2000 at 0.05 gives 100.
        brake = rigidbody.mass * brakeValue;
	}
	
	
	/// <summary>
	/// Releases the break.
	/// </summary>
	public void releaseBreak()
	{
		
		
		brake=0;
		
	}
	
	/// <summary>
	/// Gets the wheel.
	/// </summary>
	/// <returns>
	/// The wheel.
	/// </returns>
	/// <param name='n'>
	/// N.
	/// </param>
	private GameObject getWheel(int n){
		
		return wheels[n].gameObject; 
	
	
	}
	
	
	
	/// <summary>
	/// Gets the visible wheel.
	/// </summary>
	/// <returns>
	/// The visible wheel.
	/// </returns>
	/// <param name='n'>
	/// N.
	/// </param>
	private GameObject getVisibleWheel(int n){
		
		return visibleWheels[n].gameObject; 
	
	
	}
	
	
	/// <summary>
	/// Gets the collider.
	/// </summary>
	/// <returns>
	/// The collider.
	/// </returns>
	/// <param name='n'>
	/// N.
	/// </param>
	private WheelCollider GetCollider(int n){
		
		// Returns null when the wheel has no WheelCollider, and the caller then throws on first
		// use.
		return   (WheelCollider)wheels[n].transform.gameObject.GetComponent("WheelCollider");
		
	}
}
