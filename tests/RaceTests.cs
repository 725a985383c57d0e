/*
 * Each test builds Game_Track1 afresh and keeps the car's MRCars_Control and Rigidbody, after
 * Game.Open's first frame has run Start. Throttle and steering go through Input.axes, which stay
 * set across frames; speed and wheel rpm are written by hand, as nothing else here sets rpm.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests {

	MRCars_Control control;
	Rigidbody body;

	public RaceTests () {
		Game.Open("Game_Track1");
		control = Game.Car<MRCars_Control>();
		body = Game.Car<Rigidbody>();
	}

	[Fact]
	public void ThrottleDrivesTheRearWheelsAndShiftsUp () {
		Input.axes["Vertical"] = 1;
		body.velocity = new Vector3(0, 0, 10);
		PlayerLoop.Run(0.3f);
		Assert.Equal(30, control.Speed, 3);
		// At speed 30 the curve lies between keys (0,3) and (80,2): 3 − 30/80 = 2.625, so 200 ×
		// 2.625 = 525 on each rear wheel.
		Assert.Equal(control.EngineTorque * control.EngineTorqueCurve.Evaluate(30), control.wheels[2].motorTorque);
		Assert.Equal(control.wheels[2].motorTorque, control.wheels[3].motorTorque);
		Assert.True(GameObject.Find("engines").GetComponent<AudioSource>().pitch > 1.5f);
		// Only the front wheels' rpm is raised, and that alone should push EngineRPM past the
		// maximum and shift to gear 1.
		control.wheels[0].rpm = control.wheels[1].rpm = 300;
		PlayerLoop.RunFrame();
		Assert.Equal(1, control.CurrentGear);
		Assert.True(control.EngineRPM > control.MaxEngineRPM);
	}

	[Fact]
	public void TorqueAndDragFollowInputAndSpeed () {
		// Reverse input while the wheel turns forward gives no torque; turning backward gives
		// −200/4 = −50, until the body moves backward at 10.
		Input.axes["Vertical"] = -1;
		control.wheels[0].rpm = 10;
		PlayerLoop.RunFrame();
		Assert.Equal(0f, control.wheels[2].motorTorque);
		control.wheels[0].rpm = -10;
		PlayerLoop.RunFrame();
		Assert.Equal(-control.EngineTorque / 4, control.wheels[3].motorTorque);
		body.velocity = new Vector3(0, 0, -10);
		PlayerLoop.RunFrame();
		Assert.Equal(0f, control.wheels[3].motorTorque);

		Input.axes["Vertical"] = 1;
		body.velocity = new Vector3(0, 0, 81);
		PlayerLoop.RunFrame();
		Assert.Equal(0f, control.wheels[2].motorTorque);
		Assert.Equal(0.04f, body.drag);
		body.velocity = new Vector3(0, 0, 0);
		PlayerLoop.RunFrame();
		body.velocity = new Vector3(0, 0, 0.45f);
		PlayerLoop.RunFrame();
		Assert.Equal(0.5f, body.drag, 3);
	}

	[Fact]
	public void InitializerSetsGearsStepMassAndPedals () {
		Assert.Equal(control.EngineTorqueCurve.keys.Select(k => k.value), control.GearRatio);
		// After setup each frame lasts 0.03 s, so every Run span here counts 0.03 s frames.
		Assert.Equal(0.03f, Time.fixedDeltaTime);
		Assert.False(control.raceTexture.gameObject.activeSelf);
		Assert.False(control.brakeTexture.gameObject.activeSelf);

		control.canControlFromMobile = true;
		control.raceTexture.gameObject.SetActive(true);
		control.COM.localPosition = new Vector3(1, 1, 1);
		control.transform.localScale = new Vector3(1, 2, 3);
		Game.Car<InitializerScript>().InitializeCarPhysics();
		// COM's local (1,1,1) scaled by the car's (1,2,3) gives (1,2,3).
		Assert.Equal(new Vector3(1, 2, 3), body.centerOfMass);
		Assert.True(control.raceTexture.gameObject.activeSelf);
	}

	[Fact]
	public void NitroFillsDrainsAndPushes () {
		CarExtras extras = Game.Car<CarExtras>();
		PlayerLoop.Run(4);
		Game.Key(KeyCode.N);
		// Neither N nor the button starts nitro after 4 s; after 2 more the button does.
		Game.Click("Nos");
		Assert.False(extras.nos.activeSelf);

		PlayerLoop.Run(2);
		Game.Click("Nos");
		Assert.True(extras.nos.activeSelf);
		float fill = extras.nosSprite.fillAmount;
		PlayerLoop.Run(0.6f);
		Assert.Equal(fill - 0.03f, extras.nosSprite.fillAmount, 2);
		Assert.True(body.velocity.z > 0);
		PlayerLoop.Run(1);
		Assert.False(extras.nos.activeSelf);

		PlayerLoop.Run(6);
		Game.Key(KeyCode.N);
		Assert.True(extras.nos.activeSelf);
		PlayerLoop.Run(120);
		Assert.Equal(1, extras.nosSprite.fillAmount);
	}

	[Fact]
	public void AStuckUpsideDownCarIsTurnedUpright () {
		Transform car = control.transform;
		// Upside down, facing along x.
		Quaternion flipped = new Quaternion(0.7071068f, 0, 0.7071068f, 0);
		car.rotation = flipped;
		body.velocity = new Vector3(0, 0, 2);
		PlayerLoop.Run(4);
		Assert.Equal(0, car.position.y);

		body.velocity = new Vector3(0, 0, 0);
		PlayerLoop.Run(2);
		Assert.Equal(flipped, car.rotation);
		// Stopped, it stays flipped for 2 s; by 3.5 s it is lifted by 1 and upright, still facing
		// along x.
		PlayerLoop.Run(1.5f);
		Assert.Equal(1, car.position.y);
		Assert.Equal(1, car.up.y, 3);
		Assert.Equal(1, car.forward.x, 3);
	}
}
