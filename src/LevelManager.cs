/*
 * Marks level buttons as locked or unlocked and loads a track scene when an unlocked level is
 * clicked. Level N is playable when isLevelCleared(N-1) is 1, and Start sets key 0, so level 1 is
 * always open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class LevelManager : MonoBehaviour {

    public GameObject[] btnLevels;
	void Start () 
    {
        PlayerPrefs.SetInt("isLevelCleared0", 1);
        init();
	}

    public void levelClicked(string levelButtonName)
    {
        // For example, a button named "3" checks isLevelCleared2 and loads Game_Track3; a
        // non-numeric name makes int.Parse throw.
        int bLevel = int.Parse(levelButtonName);
        bLevel = bLevel - 1;
        if (PlayerPrefs.GetInt("isLevelCleared" + bLevel) == 1)
        {
            Application.LoadLevel("Game_Track" + levelButtonName);
            StartCoroutine(Load());
            PlayerPrefs.SetInt("HideAd", 1);
        }
    }





    public void init()
    {
        int currentLevel = 0 ;
        foreach (GameObject go in btnLevels)
		{
                // The button at array index i reads key i, so the array order must match level
                // order, with level 1's button first.
                if (PlayerPrefs.GetInt ("isLevelCleared" + currentLevel) == 1) {
					go.transform.FindChild ("LockIcon").GetComponent<UnityEngine.UI.Image> ().enabled = false;

				} else {
					go.transform.FindChild ("LockIcon").GetComponent<UnityEngine.UI.Image> ().enabled = true;
				}
			currentLevel++;
        }

    }

	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}
}
