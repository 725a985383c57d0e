using UnityEngine;

public class InitializerScript : MonoBehaviour {

	MRCars_Control control;

	void Awake()
	{
		control = GameObject.FindGameObjectWithTag("Player").GetComponent<MRCars_Control>();
	}


	//Initialize car physics
	public void InitializeCarPhysics()
	{
		// Wheel order is 0 front left, 1 front right, 2 rear left, 3 rear right; other ids are
		// ignored.
		SetFrictionFor("rearleft");
		SetFrictionFor("rearright");
		SetFrictionFor("frontleft");
		SetFrictionFor("frontright");
		
		// The left wheel's stiffness stands for each axle.
		control.StiffnessRear = control.wheels[2].sidewaysFriction.stiffness;
		control.StiffnessFront = control.wheels[0].sidewaysFriction.stiffness;
		control.defSteerAngle = control.SteerAngle;
		
		//Assign Audio Sources
		control.engineAudio = GameObject.Find("engines");
		control.skidAudio = GameObject.Find("skids");
		control.crashAudio = GameObject.Find("crashes");
		
		//Generate Gear ratios from gear graph entered
		control.GearRatio = new float[control.EngineTorqueCurve.length];
		
		// One gear per torque curve key, so adding keys adds gears.
		for (int i=0; i < control.EngineTorqueCurve.length; i++)
		{
			control.GearRatio[i] = control.EngineTorqueCurve.keys[i].value;
		}
		
		//If not using Android or iOS platform to control car then hide the
		// Accel Brake and Left Right Button
		if(!control.canControlFromMobile)
		{HidePedals();}
		
		// This sets the physics step for the whole game, which EnginePhysics uses to derive
		// acceleration.
		Time.fixedDeltaTime = 0.03f;
		// Scales COM per axis, so z 0.5 at scale 2 becomes 1.
		control.GetComponent<Rigidbody>().centerOfMass = new Vector3(control.COM.localPosition.x*control.transform.localScale.x,control.COM.localPosition.y*control.transform.localScale.y,control.COM.localPosition.z*control.transform.localScale.z);
		control.GetComponent<Rigidbody>().maxAngularVelocity = 2;
	}
	

	//Assign friction values initially to the wheels from the editor set values
	private void SetFrictionFor(string wheelID)
	{
		//SetFrictionFor('rearleft') gets the sidewaysFriction of the wheel
		if(wheelID == "rearleft") {
		control.rlf = control.wheels[2].sidewaysFriction;
		}
		//SetFrictionFor('rearright') gets the sidewaysFriction of the wheel
		else if(wheelID == "rearright")
		{
		control.rrf = control.wheels[3].sidewaysFriction;
		}
		//SetFrictionFor('frontleft') gets the sidewaysFriction of the wheel
		else if(wheelID == "frontleft")
		{
		control.flf = control.wheels[0].sidewaysFriction;
		}
		//SetFrictionFor('frontright') gets the sidewaysFriction of the wheel
		else if(wheelID == "frontright")
		{
		control.frf = control.wheels[1].sidewaysFriction;
		}
	}
	
	
	
	
	//If the car isn't controlled from "Android or iOS" then hide the
	//left-right brake-accel GUI textures in mobile screens
	void HidePedals()
	{
		// Each texture is hidden only if assigned.
		if(control.raceTexture)
		{control.raceTexture.gameObject.SetActive(false);}
		if(control.brakeTexture) {

			control.brakeTexture.gameObject.SetActive(false);}
	}

}
