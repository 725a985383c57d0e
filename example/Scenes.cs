/*
 * Register points Menu and the three track names at these builders, which PlayerLoop.Open calls
 * after destroying the last scene's root objects. The builders only create objects and set fields
 * and button callbacks; no script runs until the next RunFrame wakes and starts it. Click reaches
 * a button by name through GameObject.Find, so which objects are active and the order they were
 * made decide which button a name hits.
 */
using UnityEngine;
using UnityEngine.UI;

// A screen button: a click sends it OnClick, as the level buttons' LevelClicked receives it.
public class Button : MonoBehaviour {
	public System.Action onClick;

	/// <summary>
	/// Private, yet reached: SendMessage finds it by reflection, non-public methods included.
	/// </summary>
	void OnClick () {
		onClick();
	}
}

// Builds the scenes that Unity's editor would hold, from placeholder objects with no art.
public static class Scenes {

	public static void Register () {
		PlayerLoop.scenes["Menu"] = Menu;
		// Game_Track1, Game_Track2 and Game_Track3 all build the same race.
		for (int i = 1; i <= 3; i++)
			PlayerLoop.scenes["Game_Track" + i] = Race;
	}

	// Clicks the named button if one shows on screen.
	public static bool Click (string name) {
		// Find takes the first active object in creation order, so of the three Back buttons only
		// the one on the showing panel is found.
		GameObject button = GameObject.Find(name);
		if (button == null)
			return false;
		button.SendMessage("OnClick");
		return true;
	}

	static GameObject Make (string name, GameObject parent) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static void MakeButton (string name, GameObject panel, System.Action onClick) {
		Make(name, panel).AddComponent<Button>().onClick = onClick;
	}

	public static void Menu () {
		GameObject scripts = Make("Scripts", null);
		GUIManager gui = scripts.AddComponent<GUIManager>();
		// The panels are root objects; all but MainMenu start hidden, so one panel shows at first.
		gui.panels = new GameObject[] { Make("MainMenu", null), Make("CarSelect", null), Make("LevelSelect", null), Make("LevelDetails", null) };
		for (int i = 1; i < 4; i++)
			gui.panels[i].SetActive(false);
		GameObject[] panels = gui.panels;
		gui.lblCoins = new Text[] { Make("Coins", panels[0]).AddComponent<Text>(), Make("Coins", panels[1]).AddComponent<Text>() };

		CarSelection cars = scripts.AddComponent<CarSelection>();
		for (int i = 0; i < 6; i++) {
			cars.carsGameObjects.Add(Make("Car" + i, panels[1]));
			cars.carsGameObjects[i].SetActive(i == 0);
		}
		cars.sprSpeed = Make("Speed", panels[1]).AddComponent<Image>();
		cars.sprHandling = Make("Handling", panels[1]).AddComponent<Image>();
		cars.lblPrice = Make("Price", panels[1]).AddComponent<Text>();
		cars.lockedPanel = Make("LockedPanel", panels[1]);
		cars.sGUI = gui;

		LevelManager levels = scripts.AddComponent<LevelManager>();
		levels.btnLevels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Named 1 to 3, so a command or test names a level by its digit.
			levels.btnLevels[i] = Make((i + 1).ToString(), panels[2]);
			levels.btnLevels[i].AddComponent<LevelClicked>().LevelM = levels;
			// Status and the tests read this icon's enabled flag as the level's lock.
			Make("LockIcon", levels.btnLevels[i]).AddComponent<Image>();
		}

		scripts.AddComponent<AdCaller>();
		GameObject tracker = Make("Tracker", null);
		tracker.AddComponent<Tracker>().GA = tracker.AddComponent<GoogleAnalyticsV4>();

		// Each callback is bound to these script instances as the button is made.
		MakeButton("Play", panels[0], gui.openCarSelectScreen);
		MakeButton("Exit", panels[0], gui.btnExit);
		MakeButton("Shop", panels[0], gui.openInAppPanel);
		MakeButton("Next", panels[1], cars.nextCar);
		MakeButton("Previous", panels[1], cars.previousCar);
		MakeButton("Buy", panels[1], cars.buyCar);
		MakeButton("Race", panels[1], gui.openLevelSelect);
		MakeButton("Details", panels[2], gui.openLevelDetails);
		for (int i = 1; i < 4; i++)
			MakeButton("Back", panels[i], gui.btnBack);
	}

	public static void Race () {
		// Made before the car's own "Nos" child, so that a click finds the button first.
		GameObject nosButton = Make("Nos", null);
		// The Player tag is how Program.Status and Game.Car find the car.
		GameObject car = Make("Car", null);
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		MRCars_Control control = car.AddComponent<MRCars_Control>();
		car.AddComponent<InitializerScript>();
		car.AddComponent<EnginePhysics>();
		string[] wheels = { "FrontLeft", "FrontRight", "RearLeft", "RearRight" };
		for (int i = 0; i < 4; i++) {
			// Assigning into sidewaysFriction compiles because it is a field of WheelCollider, not
			// a property; front wheels get 1, rear wheels 0.8.
			control.wheels[i] = Make(wheels[i], car).AddComponent<WheelCollider>();
			control.wheels[i].sidewaysFriction.stiffness = i < 2 ? 1f : 0.8f;
		}
		control.COM = Make("COM", car).transform;
		control.COM.localPosition = new Vector3(0, -0.5f, 0);
		// Each key is a gear: its time the speed it starts at, its value the torque factor and gear ratio.
		control.EngineTorqueCurve = new AnimationCurve(new Keyframe(0, 3), new Keyframe(80, 2), new Keyframe(160, 1.5f), new Keyframe(240, 1));
		control.EngineTorque = 200;
		control.MinEngineRPM = 1000;
		control.MaxEngineRPM = 6000;
		control.SteerAngle = 30;
		control.gearShiftRate = 10;
		control.raceTexture = Make("RaceTexture", null).AddComponent<GUITexture>();
		control.brakeTexture = Make("BrakeTexture", null).AddComponent<GUITexture>();

		CarExtras extras = car.AddComponent<CarExtras>();
		extras.nos = Make("Nos", car);
		extras.nos.SetActive(false);
		extras.nosSprite = Make("NosBar", null).AddComponent<Image>();
		nosButton.AddComponent<Button>().onClick = extras.startNos;
		car.AddComponent<CarSelfRighting>();

		// The engine sound is later looked up by the name engines.
		foreach (string sound in new[] { "engines", "skids", "crashes" })
			Make(sound, null).AddComponent<AudioSource>();
		Make("Ads", null).AddComponent<GameAds>();
	}
}
