// The start: what the Unity player does for the first scene. It builds the loader scene's objects that are in the build,
// drives frames until LoaderGlavna's LoadLevelAsync(1) has loaded scene 1, prints the Debug log (as it goes) and the
// recorded calls, saves PlayerPrefs and exits.
using System;
using UnityEngine;

public static class Player
{
	public static int Main()
	{
		Host.Reset();
		Host.Scene(0, "Loader", BuildLoaderScene);
		Host.Scene(1, "Scene1", null);
		BuildLoaderScene();
		for (int frame = 0; frame < 600 && (Application.loadedLevel != 1 || GameObject.Find("Loader") != null); frame++) Host.Frame();
		foreach (string call in Host.Calls) Console.WriteLine("call: " + call);
		Host.Quit();
		return Application.loadedLevel == 1 ? 0 : 1;
	}

	/// The loader: a GameObject with LoaderGlavna and its loading bar. In the game it hangs under the persistent
	/// native-bridge object, so it outlives the scene load it starts.
	public static void BuildLoaderScene()
	{
		var loader = new GameObject("Loader");
		loader.SetActive(false);
		var bar = new GameObject("loader_bar");
		bar.transform.SetParent(loader.transform, false);
		GameObject.DontDestroyOnLoad(loader);
		loader.AddComponent<LoaderGlavna>().loader_bar = bar.transform;
		loader.SetActive(true);
	}
}
