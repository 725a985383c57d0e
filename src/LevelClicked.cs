using UnityEngine;

public class LevelClicked : MonoBehaviour {
	public LevelManager LevelM;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The clicked object's name is the level identifier, so renaming it changes what is reported.
	/// </summary>
	void OnClick () {
		LevelM.levelClicked(gameObject.name);
	}
}
