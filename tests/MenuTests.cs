/*
 * xUnit makes a new MenuTests per test, so the constructor's Game.Open resets the loop, wipes
 * PlayerPrefs and builds Menu before each one. Tests act through Game.Click and Game.Key, which
 * run one frame after the input, and read panels' activeSelf, labels and PlayerPrefs. PlayerPrefs
 * writes PlayerPrefs.txt and all engine state is static, so the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Xunit;

public class MenuTests {

	public MenuTests () {
		Game.Open("Menu");
	}

	/// <summary>
	/// Names of the showing panels joined by +, as in the example's status line.
	/// </summary>
	static string Showing () {
		return string.Join("+", Game.Menu<GUIManager>().panels.Where(p => p.activeSelf).Select(p => p.name));
	}

	[Fact]
	public void ButtonsAndEscapeMoveBetweenPanels () {
		// Checked before any frame runs, so the Play callback sets ShowAd itself.
		Assert.True(Scenes.Click("Play"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAd"));
		PlayerLoop.RunFrame();
		Assert.Equal("CarSelect", Showing());
		Game.Click("Back");
		Assert.Equal("MainMenu", Showing());

		Game.Click("Play");
		// Car1 is not unlocked, so Race below keeps CarSelect open; Previous returns to Car0, from
		// which Race works.
		Game.Click("Next");
		Game.Click("Race");
		Assert.Equal("CarSelect", Showing());
		Game.Click("Previous");
		Game.Click("Race");
		Assert.Equal("LevelSelect", Showing());
		Game.Click("Details");
		Assert.Equal("LevelDetails", Showing());
		Game.Click("Back");
		Game.Click("Details");
		PlayerLoop.Run(1);
		Game.Key(KeyCode.Escape);
		Assert.Equal("LevelSelect", Showing());

		Game.Key(KeyCode.Escape);
		Assert.Equal("CarSelect", Showing());
		Game.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Showing());
		// One Escape on MainMenu must not quit; a second, about 0.9 s later, must.
		Game.Key(KeyCode.Escape);
		Assert.False(Application.quit);
		PlayerLoop.Run(0.9f);
		Game.Key(KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Fact]
	public void BrowsingWrapsAndSavesOnlyUnlockedCars () {
		CarSelection cars = Game.Menu<CarSelection>();
		PlayerPrefs.SetInt("isCar2Unlocked", 1);
		Game.Click("Play");
		// From Car0, Previous wraps to Car5; the three Nexts below step to 0, 1 and 2, the car
		// unlocked above.
		Game.Click("Previous");
		Assert.True(cars.carsGameObjects[5].activeSelf);
		Assert.False(cars.carsGameObjects[0].activeSelf);
		Assert.Equal("12000", cars.lblPrice.text);
		Assert.True(cars.lockedPanel.activeSelf);
		Game.Click("Next");
		Game.Click("Next");
		Game.Click("Next");
		Assert.Equal("3000", cars.lblPrice.text);
		Assert.Equal(0.7f, cars.sprSpeed.fillAmount);
		Assert.Equal(0.7f, cars.sprHandling.fillAmount);
		Assert.False(cars.lockedPanel.activeSelf);
		Assert.Equal(new[] { 2, 7, 7 }, new[] { "selectedCar", "selectedCarSpeed", "selectedCarHandling" }.Select(PlayerPrefs.GetInt));
		// Car3 is locked, so the saved choice stays 2.
		Game.Click("Next");
		Assert.True(cars.lockedPanel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedCar"));
	}

	[Fact]
	public void BuyingTakesCoinsEqualToThePrice () {
		CarSelection cars = Game.Menu<CarSelection>();
		Game.Click("Play");
		Game.Click("Next");
		// One coin short of the 2000 this car costs changes nothing; exactly 2000 buys it and
		// leaves 0.
		PlayerPrefs.SetInt("totalCoins", 1999);
		Game.Click("Buy");
		Assert.Equal(1999, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(cars.lockedPanel.activeSelf);

		PlayerPrefs.SetInt("totalCoins", 2000);
		Game.Click("Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("isCar1Unlocked"));
		Assert.False(cars.lockedPanel.activeSelf);
		Assert.All(Game.Menu<GUIManager>().lblCoins, label => Assert.Equal("0", label.text));
	}

	[Fact]
	public void OnlyOpenLevelsStartTheirTrack () {
		PlayerPrefs.SetInt("isLevelCleared1", 1);
		// Reopened so the scripts start with the cleared level saved: levels 1 and 2 open, 3
		// locked.
		PlayerLoop.Open("Menu");
		PlayerLoop.RunFrame();
		Assert.Equal(new[] { false, false, true }, Game.Menu<LevelManager>().btnLevels.Select(b => b.transform.FindChild("LockIcon").GetComponent<Image>().enabled));
		Game.Click("Play");
		Game.Click("Race");
		// Locked level 3 keeps the menu; level 2 loads Game_Track2 at the end of that click's
		// frame.
		Game.Click("3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("HideAd"));
		Game.Click("2");
		Assert.Equal("Game_Track2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("HideAd"));
	}

	[Fact]
	public void AdFlagsShowOneInterstitialEachAndAreCleared () {
		Assert.True(BannerView.showing);
		PlayerPrefs.SetInt("HideAd", 1);
		PlayerLoop.RunFrame();
		Assert.False(BannerView.showing);
		PlayerPrefs.SetInt("HideAd", 0);
		PlayerLoop.RunFrame();
		Assert.True(BannerView.showing);

		// Each case reopens the scene and compares with a count taken first, since Reset does not
		// clear InterstitialAd.shown.
		foreach (string scene in new[] { "Menu", "Game_Track1" })
			foreach (string flag in new[] { "Pause", "GameOverAd", "ShowAd" }) {
				Game.Open(scene);
				int shown = InterstitialAd.shown;
				PlayerPrefs.SetInt(flag, 1);
				PlayerLoop.RunFrame();
				Assert.Equal(shown + 1, InterstitialAd.shown);
				PlayerPrefs.SetInt(flag, 1);
				PlayerLoop.RunFrame();
				Assert.Equal(shown + 2, InterstitialAd.shown);
				Assert.Equal(0, PlayerPrefs.GetInt(flag));
			}
	}

	[Fact]
	public void OneTrackerIsKeptAcrossScenes () {
		// Renamed so that Find after the reload returns the new Tracker; one frame later only the
		// first should remain.
		GameObject first = GameObject.Find("Tracker");
		first.name = "First";
		Application.LoadLevel("Menu");
		PlayerLoop.RunFrame();
		GameObject second = GameObject.Find("Tracker");
		PlayerLoop.RunFrame();
		Assert.True(first);
		Assert.False(second);
	}
}
