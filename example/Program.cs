/*
 * Scenes.Register fills PlayerLoop's scene table before Menu opens. Each accepted command changes
 * Input or clicks a button, then runs one frame so the scripts see it, and Status reads the
 * objects back. A key lasts that one frame, as RunFrame clears Input.keysUp, while an axis keeps
 * its value until the next axis command.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

// Plays Unity's part: opens the menu, then takes one command a line from standard input, runs the frames and
// prints a line of what the screen shows, until the input ends or the game quits.
public static class Program {

	public static void Main () {
		Scenes.Register();
		PlayerLoop.Open("Menu");
		// Runs Awake, OnEnable and Start on the menu's scripts before the first status line.
		PlayerLoop.RunFrame();
		Console.WriteLine(Status());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			float value = 0;
			// Parsed from the last word with the invariant culture, so 1.5 reads the same under
			// any locale; a one-word line leaves it false and value 0.
			bool number = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key))
				Input.keysUp.Add(key);
			else if (words.Length == 3 && words[0] == "axis" && number)
				Input.axes[words[1]] = value;
			else if (!(words.Length == 2 && words[0] == "wait" && number) && !(words.Length == 1 && Scenes.Click(words[0]))) {
				// Reached when no form fits, an empty line included, which keeps words[0] below
				// from being read on an empty array; a one-word line is clicked inside the
				// condition itself, and a two-word wait line short-circuits before Click.
				Console.WriteLine("usage: a button's name on screen | key Escape|N | axis Vertical|Horizontal VALUE | wait SECONDS");
				// Skips the frame, so a bad line does not advance the clock.
				continue;
			}
			PlayerLoop.RunFrame();
			if (words[0] == "wait")
				PlayerLoop.Run(value - Time.deltaTime);
			Console.WriteLine(Status());
		}
	}

	static string Status () {
		// Only the race scene tags a car Player, so finding one picks the race readout over the
		// menu one.
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		if (car != null) {
			MRCars_Control c = car.GetComponent<MRCars_Control>();
			CarExtras extras = car.GetComponent<CarExtras>();
			return string.Format(CultureInfo.InvariantCulture, "{0}: speed {1:0.0}, rpm {2:0}, gear {3}, torque {4:0.0}/{5:0.0}, drag {6:0.00}, nitro {7:0.000} {8}",
				Application.loadedLevelName, c.Speed, c.EngineRPM, c.CurrentGear, c.wheels[2].motorTorque, c.wheels[3].motorTorque,
				car.GetComponent<Rigidbody>().drag, extras.nosSprite.fillAmount, extras.nos.activeSelf ? "on" : "off");
		}
		GameObject scripts = GameObject.Find("Scripts");
		GUIManager gui = scripts.GetComponent<GUIManager>();
		CarSelection cars = scripts.GetComponent<CarSelection>();
		return string.Format(CultureInfo.InvariantCulture, "{0}: coins {1}, car price {2}, speed {3:0.0}, handling {4:0.0}, {5}, levels {6}, banner {7}, interstitials {8}",
			string.Join("+", gui.panels.Where(p => p.activeSelf).Select(p => p.name)), gui.lblCoins[0].text, cars.lblPrice.text,
			cars.sprSpeed.fillAmount, cars.sprHandling.fillAmount, cars.lockedPanel.activeSelf ? "locked" : "unlocked",
			string.Join(" ", scripts.GetComponent<LevelManager>().btnLevels.Select(b => b.name + (b.transform.FindChild("LockIcon").GetComponent<Image>().enabled ? ":locked" : ":open"))),
			BannerView.showing ? "on" : "off", InterstitialAd.shown);
	}
}
