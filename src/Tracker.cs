using UnityEngine;

public class Tracker : MonoBehaviour {

	public GoogleAnalyticsV4 GA;

	private static Tracker inst;


	// Use this for initialization
	void Awake () {
		// Unity reports a destroyed tracker as false, so a later copy replaces it.
		if(!inst)
		{
			inst = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start(){
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
