/*
 * Keeps a list of car stats and prices, lets the player cycle through car models, and unlocks cars
 * with coins stored in PlayerPrefs. Start builds the list, marks car 0 unlocked and shows it.
 * nextCar and previousCar wrap the index, show one model and call updateCarOptions. That method
 * refreshes the stat bars, price and lock panel, sets the static CCAR, and saves the car as
 * selected only if it is unlocked. buyCar takes the price and then calls updateCarOptions again,
 * so the car just bought becomes the selected one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour 
{

	private int currentCar;
	public static int CCAR;
	void Start () 
    {
        // Car 0 is written as unlocked on every Start, so at least one car can always be selected.
        PlayerPrefs.SetInt("isCar0Unlocked", 1);
		cars.Add(new car (5, 3, 0, carsGameObjects[0],"SportsCar1"));
		cars.Add(new car (6, 5, 2000, carsGameObjects[0],"SportsCar2"));
		cars.Add(new car (7, 7, 3000, carsGameObjects[0],"SportsCar3"));
		cars.Add(new car (8, 6, 6000, carsGameObjects[0],"SportsCar4"));
		cars.Add(new car (10, 8, 12000, carsGameObjects[0],"SportsCar5"));
		cars.Add(new car (8, 6, 12000, carsGameObjects[0],"SportsCar6"));

		
		currentCar = 0;
		CCAR = 0;
		// Running this at start saves car 0's speed and handling as the selection before the
		// player browses.
		updateCarOptions ();

	}

	public void buyCar()
	{
		int currentCoins = PlayerPrefs.GetInt ("totalCoins");
		// For example, car 2 costs 3000: with 2500 coins nothing happens, and with 5000 the
		// balance becomes 2000 and the car unlocks.
		if (cars[currentCar].price <= currentCoins) 
		{
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") - cars[currentCar].price);
            PlayerPrefs.SetInt("isCar" + currentCar + "Unlocked", 1);
			lockedPanel.SetActive (false);
			updateCarOptions();
			// The shared coin labels read totalCoins again, so they show the new balance.
			sGUI.updateCoinsLabel ();
		}
		else
		{

		}
	}
	
    /// <summary>
    /// Plain data holder for one car; speed and handling are on a 0–10 scale, as updateCarOptions
    /// divides them by 10.
    /// </summary>
    public class car
    {
		public int speed;
		public int handling;
		private GameObject selection;
		public int price;
		public string name;
		public car(int speed, int handling, int price, GameObject sel, string name)
		{
			this.speed = speed;
			this.handling = handling;
			this.selection = sel;
			this.price = price;
			this.name = name;
		}
	}
	public List<GameObject> carsGameObjects = new List<GameObject>();
	public List<car> cars = new List<car>();
	public Image sprHandling; 


	public Image sprSpeed; 
	public Text lblPrice;
    
	public GameObject lockedPanel;
	public GUIManager sGUI;
	public void nextCar()
	{
        
		currentCar++;
		// The index wraps using carsGameObjects.Count but is used on cars, so cars needs at least
		// as many entries as carsGameObjects.
		if (currentCar >= carsGameObjects.Count) 
		{
			currentCar = 0;
			CCAR = 0;
		}
        foreach (GameObject go in carsGameObjects)
        {
            go.SetActive(false);
        }
		
		carsGameObjects [currentCar].SetActive (true);
		updateCarOptions();
	}

	public void previousCar()
	{

		currentCar--;
		if (currentCar < 0) 
		{
			currentCar = carsGameObjects.Count -1;
			CCAR = carsGameObjects.Count-1;
		}
        foreach (GameObject go in carsGameObjects)
        {
            go.SetActive(false);
        }
		carsGameObjects [currentCar].SetActive (true);
		updateCarOptions();
	}


	private void updateCarOptions()
	{
		// Fill is stat/10, so a speed of 7 draws the bar 0.7 full.
		sprSpeed.fillAmount = cars [currentCar].speed / 10f;
		sprHandling.fillAmount = cars [currentCar].handling / 10f;
		lblPrice.text = cars [currentCar].price.ToString ();
		CCAR = currentCar;
		// Showing a locked car leaves the saved selectedCar keys unchanged, so the last unlocked
		// car viewed stays selected.
		if (PlayerPrefs.GetInt ("isCar" + currentCar + "Unlocked") == 1) 
		{
			PlayerPrefs.SetInt ("selectedCar", currentCar);
			PlayerPrefs.SetInt("selectedCarSpeed", cars [currentCar].speed);
			PlayerPrefs.SetInt("selectedCarHandling", cars [currentCar].handling);
			lockedPanel.SetActive (false);
		}
		else
		{
			lockedPanel.SetActive(true);
		}
	}



}
