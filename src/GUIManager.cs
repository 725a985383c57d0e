/*
 * Handles menu navigation with a stack of panels that always has the main menu at the bottom. The
 * open methods hide the top panel, push a new one and show it, and btnBack pops and shows whatever
 * is below. Update turns Escape into a Back press while a sub-panel is open. On the main menu it
 * quits only after a short cooldown that follows car or level select. updateCoinsLabel writes the
 * saved coin total into every coin label and is also called by CarSelection after a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GUIManager : MonoBehaviour {
    /// <summary>
    /// 0=Main menu
    /// 1=Car select
    /// 2=Level Select
    /// 3=Level details
    /// </summary>
    public GameObject[] panels;
    public float timer = 0;
    public Text[] lblCoins;
    BannerView bannerView;
    Stack<GameObject> navPanel = new Stack<GameObject>();
    public void moreGamesButton()
    {
    }
    void Start()
    {
        // Because the main menu starts on the stack, Count > 1 means a sub-panel is open.
        navPanel.Push(panels[0]);
        updateCoinsLabel();
    }
    void Update()
    {
        if (panels[1].activeInHierarchy || panels[2].activeInHierarchy)
        {
            // The timer stays at 1 while car or level select is visible. After returning to the
            // main menu it takes about 0.9 s to drop below 0.1, so an Escape pressed right away
            // does not quit.
            timer = 1;
        }
        else
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                timer = 0;
            }
        }
        if (Input.GetKeyUp(KeyCode.Escape))
		{
            // Escape goes back through navPanel, as the Back buttons do, while a panel is above the main menu.
            if (navPanel.Count > 1)
            {
                btnBack();
            }
            else
            {
                Debug.Log("Escape Pressed");
                if(timer<0.1f)
                    Application.Quit();
            }
		}
    }
    public void btnExit()
    {
        Application.Quit();
    }
    public void updateCoinsLabel()
    {
        int _totalCoins = PlayerPrefs.GetInt("totalCoins");
        foreach (Text lbl in lblCoins)
        {
            lbl.text = _totalCoins.ToString();
        }
    }
    void OnEnable()
    {
    }
    public void btnBack()
    {
        // Only call this with more than the main menu on the stack; otherwise the Peek in
        // showCurrentPanel runs on an empty Stack and throws.
        GameObject currentPanel = navPanel.Pop();
        currentPanel.SetActive(false);
        showCurrentPanel();
    }
    public void hideCurrentPanel()
    {
        GameObject currentPanel = navPanel.Peek();
        currentPanel.SetActive(false);
    }
    public void showCurrentPanel()
    {
        GameObject currentPanel = navPanel.Peek();
        currentPanel.SetActive(true);
    }
    public void openCarSelectScreen()
    {
        hideCurrentPanel();
        navPanel.Push(panels[1]);
        showCurrentPanel();
        PlayerPrefs.SetInt("ShowAd", 1);
    }
    public void openCarSelect()
    {
        hideCurrentPanel();
        navPanel.Push(panels[1]);
        showCurrentPanel();
        PlayerPrefs.SetInt("ShowAd", 1);
    }
    public void openLevelSelect()
    {
        // Level select opens only when the car CarSelection last showed is unlocked, read through
        // its static CCAR.
        if ((PlayerPrefs.GetInt ("isCar" + CarSelection.CCAR + "Unlocked") == 1)) 
		{

            hideCurrentPanel();
            navPanel.Push(panels[2]);
            showCurrentPanel();
        }
    }
    /// <summary>
    /// This pushes the same panel as level select but skips the unlock check.
    /// </summary>
    public void openInAppPanel()
    {
        hideCurrentPanel();
        navPanel.Push(panels[2]);
        showCurrentPanel();
    }
    public void openLevelDetails()
    {
        hideCurrentPanel();
        navPanel.Push(panels[3]);
        showCurrentPanel();
    }
}
