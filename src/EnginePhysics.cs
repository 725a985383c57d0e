/*
 * Works out the car's driving state on each call and writes it into the shared MRCars_Control
 * component, which Awake finds on the object tagged "Player". DoEnginePhysics computes gear
 * multiplier, speed, acceleration, drag, engine RPM and the reversing flag, then calls the audio
 * and torque steps, which read those fresh values. Acceleration is divided by Time.fixedDeltaTime,
 * so it is only accurate when called once per physics step.
 */
using UnityEngine;

//This script calculates engine  rpm and provide simple  gear controls.

public class EnginePhysics : MonoBehaviour {

	MRCars_Control control;

	void Awake()
	{
		// Every method reads and writes through this reference, so DoEnginePhysics needs Awake to
		// have run first.
		control = GameObject.FindGameObjectWithTag("Player").GetComponent<MRCars_Control>();
	}

	//Main method to calculate engine physics
	public void DoEnginePhysics()
	{
		//Keyframed AnimationCurve has at least 2 keyframes? then apply the gear changing method
		if(control.EngineTorqueCurve.keys.Length >= 2)
		{
			//If we are in the last gear?
			if(control.CurrentGear == control.EngineTorqueCurve.length-2)
				control.gearTimeMultiplier =((-control.EngineTorqueCurve[control.CurrentGear].time)/(control.gearShiftRate))/720+1;
			else
				//not the final gear
				control.gearTimeMultiplier =((-control.EngineTorqueCurve[control.CurrentGear].time)/720)+1;	
		}
		else
		control.gearTimeMultiplier = 1;

		// Speed is three times the velocity magnitude, e.g. 10 m/s gives 30.
		control.Speed = control.GetComponent<Rigidbody>().velocity.magnitude*3;

		control.acceleration = 0;
		// Acceleration is the change in local forward velocity since the previous call over one
		// fixed step, e.g. 5 to 5.3 with 0.03 gives 10.
		control.acceleration = (control.transform.InverseTransformDirection(control.GetComponent<Rigidbody>().velocity).z - control.lastVelocity)/Time.fixedDeltaTime;
		// Stored after the acceleration line so the next call compares against this step.
		control.lastVelocity = control.transform.InverseTransformDirection(control.GetComponent<Rigidbody>().velocity).z;


		// Below Speed 100, drag follows acceleration: 15 gives 0.5, 30 or more gives 1, and
		// braking gives 0.
		if(control.Speed < 100)
		control.GetComponent<Rigidbody>().drag = Mathf.Clamp(control.acceleration/30,0,1);
		else
		control.GetComponent<Rigidbody>().drag = 0.04f;

		control.ca = Mathf.Lerp(0,Mathf.Clamp(control.GetComponent<Rigidbody>().angularVelocity.y*5,-30,30),Time.fixedDeltaTime*10);


		// Takes half the absolute sum of both front wheels' scaled rpm weighted by throttle,
		// applies gear ratio (when the curve has keys) and multiplier, then adds the idle floor.
		if(control.EngineTorqueCurve.keys.Length >= 2)
		control.EngineRPM = Mathf.Abs((control.wheels[1].rpm*control.gearShiftRate) *
											Mathf.Clamp01(control.CarMotorInput) + (control.wheels[0].rpm*control.gearShiftRate)
											* control.CarMotorInput)/2*control.GearRatio[control.CurrentGear]*control.gearTimeMultiplier + control.MinEngineRPM;
		else
		control.EngineRPM = Mathf.Abs((control.wheels[1].rpm*control.gearShiftRate) *
										Mathf.Clamp01(control.CarMotorInput) + (control.wheels[0].rpm*control.gearShiftRate)
										* control.CarMotorInput)/2*control.gearTimeMultiplier + control.MinEngineRPM;


		// Counts as reversing only when throttle is negative and wheel 0 already turns backwards.
		if(control.CarMotorInput < 0 && control.wheels[0].rpm < 0) {
			control.isCarReversing = true;
		}
		else
		control.isCarReversing = false;

		AdjustAudioOfEngine();
		ApplyTorque();
	
	}

	//Make the engine sound great
	void AdjustAudioOfEngine()
	{
        control.engineAudio.GetComponent<AudioSource>().volume = Mathf.Lerp(control.engineAudio.GetComponent<AudioSource>().volume,Mathf.Clamp(control.CarMotorInput,0.25f,1f),Time.deltaTime*5)*0.75f;
		
		// At low forward speed, pitch follows throttle between 1 and 2 instead of RPM.
		if(control.Speed < 40 && !control.isCarReversing)
		{
            control.engineAudio.GetComponent<AudioSource>().pitch = Mathf.Lerp(control.engineAudio.GetComponent<AudioSource>().pitch,Mathf.Clamp(control.CarMotorInput*2,1,2),Time.deltaTime*5);
            control.skidAudio.GetComponent<AudioSource>().volume = Mathf.Lerp(control.skidAudio.GetComponent<AudioSource>().volume,Mathf.Clamp(control.CarMotorInput,0f,1f),Time.deltaTime*5);
		}
		else 
		{
            control.engineAudio.GetComponent<AudioSource>().pitch = Mathf.Lerp(control.engineAudio.GetComponent<AudioSource>().pitch,Mathf.Lerp(1,2,((control.EngineRPM-control.MinEngineRPM/1.5f)/(control.MaxEngineRPM+control.MinEngineRPM))),Time.deltaTime*5);
		}
	}
	

	//The Motor Torque
	//If using Keyframed Power graph then the power output is derived from keyframed values
	private void ApplyTorque()
	{
		// Above Speed 240 the rear wheels get no drive; otherwise forward torque scales with
		// clamped throttle and the curve at the current Speed.
		if(control.Speed > 240)
		{
			control.wheels[2].motorTorque = 0;
			control.wheels[3].motorTorque = 0;
		}
		else
		if(!control.isCarReversing) {
			control.wheels[2].motorTorque = control.EngineTorque*(Mathf.Clamp(control.CarMotorInput,0,1) * control.EngineTorqueCurve.Evaluate(control.Speed));
			control.wheels[3].motorTorque = control.EngineTorque*(Mathf.Clamp(control.CarMotorInput,0,1) * control.EngineTorqueCurve.Evaluate(control.Speed));
		}

		// Reverse drive gives a quarter of throttle times EngineTorque, and none from Speed 30
		// upward.
		if(control.isCarReversing) {
			if(control.Speed < 30)
			{
				control.wheels[2].motorTorque = control.EngineTorque*control.CarMotorInput/4;
				control.wheels[3].motorTorque = control.EngineTorque*control.CarMotorInput/4;
			}
			else
			{
				control.wheels[2].motorTorque = 0;
				control.wheels[3].motorTorque = 0;
			}
		}
	}

}
