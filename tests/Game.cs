using UnityEngine;
using Xunit;

// The stand-in's state (scene, PlayerPrefs, Time, Input) is static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {

	// A fresh start with nothing saved: the example's scene opened and its first frame run.
	public static void Open (string scene) {
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		PlayerLoop.Open(scene);
		PlayerLoop.RunFrame();
	}

	public static void Click (string button) {
		Assert.True(Scenes.Click(button), button + " does not show");
		PlayerLoop.RunFrame();
	}

	public static void Key (KeyCode key) {
		Input.keysUp.Add(key);
		PlayerLoop.RunFrame();
	}

	public static T Menu<T> () where T : class {
		return GameObject.Find("Scripts").GetComponent<T>();
	}

	public static T Car<T> () where T : class {
		return GameObject.FindGameObjectWithTag("Player").GetComponent<T>();
	}
}
