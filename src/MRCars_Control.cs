using UnityEngine;

// The player car's controller: holds its settings and state, and drives them through InitializerScript and EnginePhysics.
public class MRCars_Control : MonoBehaviour {

	// Set on the car in the scene; wheels are 0 front left, 1 front right, 2 rear left, 3 rear right.
	public WheelCollider[] wheels = new WheelCollider[4];
	public AnimationCurve EngineTorqueCurve;
	public float EngineTorque;
	public float MinEngineRPM;
	public float MaxEngineRPM;
	public float SteerAngle;
	public float gearShiftRate;
	public Transform COM;
	public bool canControlFromMobile;
	public GUITexture raceTexture;
	public GUITexture brakeTexture;

	// Computed by InitializerScript and EnginePhysics.
	public int CurrentGear;
	public float[] GearRatio;
	public float gearTimeMultiplier;
	public float Speed;
	public float acceleration;
	public float lastVelocity;
	public float ca;
	public float EngineRPM;
	public float CarMotorInput;
	public bool isCarReversing;
	public GameObject engineAudio;
	public GameObject skidAudio;
	public GameObject crashAudio;
	public float StiffnessFront;
	public float StiffnessRear;
	public float defSteerAngle;
	public WheelFrictionCurve rlf, rrf, flf, frf;

	EnginePhysics engine;

	void Start () {
		GetComponent<InitializerScript>().InitializeCarPhysics();
		engine = GetComponent<EnginePhysics>();
	}

	void FixedUpdate () {
		CarMotorInput = Input.GetAxis("Vertical");
		wheels[0].steerAngle = SteerAngle * Input.GetAxis("Horizontal");
		wheels[1].steerAngle = SteerAngle * Input.GetAxis("Horizontal");
		engine.DoEnginePhysics();
		// One gear up at the top of the rev range while a higher gear exists, one down at the bottom.
		if(EngineRPM >= MaxEngineRPM && CurrentGear < GearRatio.Length - 1)
			CurrentGear++;
		else if(EngineRPM <= MinEngineRPM && CurrentGear > 0)
			CurrentGear--;
	}
}
