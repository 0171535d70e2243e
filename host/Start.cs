// The start: what the Unity player and the device do at launch. It registers scene 0 (the persistent native-bridge object
// "Komunikacija" with its loader) and scene 1 (the between-scenes loader), builds scene 0, and after its first frame the
// activity sends the device language and starts the game, as the device does. It drives frames until the loaders have
// handed over to the next scene, prints the Debug log (as it goes) and the recorded calls, saves PlayerPrefs and exits.
using System;
using UnityEngine;

public static class Player
{
	public static int Main()
	{
		Host.Reset();
		Launch("Engleski");
		for (int frame = 0; frame < 600 && Application.loadedLevel <= 1; frame++) Host.Frame();
		Console.WriteLine("scene: " + Application.loadedLevel);
		foreach (string call in Host.Calls) Console.WriteLine("call: " + call);
		Host.Quit();
		return Application.loadedLevel > 1 ? 0 : 1;
	}

	/// Registers scenes 0 and 1, builds scene 0, runs its first frame, then sends what the activity sends at launch:
	/// PodesiJezik(device language), UpaliIgru("pali"). The loads follow in the next frames.
	public static Komunikacija Launch(string jezik)
	{
		RegisterScenes();
		Komunikacija komunikacija = BuildScene0();
		Host.Frame();
		Host.NativeSend("Komunikacija", "PodesiJezik", jezik);
		Host.NativeSend("Komunikacija", "UpaliIgru", "pali");
		return komunikacija;
	}

	public static void RegisterScenes()
	{
		Host.Scene(0, "Pocetak", () => BuildScene0());
		Host.Scene(1, "MedjuScena", () => BuildScene1());
	}

	/// Scene 0: the root "Komunikacija", built inactive so that its five textures are set before Awake (blank, as art with
	/// no file; the makeup two 1024 x 1024), with jsonTest, a child "GooglePlay" with the sign-in script as saljiSkor, and
	/// an inactive loader root as its loader. The loader outlives the load it starts (LoaderGlavna hides itself after it).
	public static Komunikacija BuildScene0()
	{
		var go = new GameObject("Komunikacija");
		go.SetActive(false);
		var komunikacija = go.AddComponent<Komunikacija>();
		komunikacija.tekturaZaNokti = new Texture2D(128, 128);
		komunikacija.tekturaZaNoktiBezStikera = new Texture2D(128, 128);
		komunikacija.tekturaMaskaZaGlitter = new Texture2D(128, 128);
		komunikacija.tekturaZaSminku = new Texture2D(1024, 1024);
		komunikacija.tekturaZaSminkuGlitter = new Texture2D(1024, 1024);
		go.AddComponent<jsonTest>();
		var googlePlay = new GameObject("GooglePlay");
		googlePlay.transform.SetParent(go.transform, false);
		komunikacija.saljiSkor = googlePlay.AddComponent<GPlaySkripta>();
		komunikacija.loader = BuildLoader("Loader");
		GameObject.DontDestroyOnLoad(komunikacija.loader);
		go.SetActive(true);
		return komunikacija;
	}

	/// An inactive root with LoaderGlavna and its loader_bar: shown, it loads scene 1.
	public static GameObject BuildLoader(string name)
	{
		var loader = new GameObject(name);
		loader.SetActive(false);
		var bar = new GameObject("loader_bar");
		bar.transform.SetParent(loader.transform, false);
		loader.AddComponent<LoaderGlavna>().loader_bar = bar.transform;
		return loader;
	}

	/// Scene 1: the active between-scenes loader with its loader_bar; it loads BeetweenScenesManager.sceneToLoad.
	public static MedjuScenaLoader BuildScene1()
	{
		var go = new GameObject("MedjuScenaLoader");
		go.SetActive(false);
		var bar = new GameObject("loader_bar");
		bar.transform.SetParent(go.transform, false);
		var loader = go.AddComponent<MedjuScenaLoader>();
		loader.loader_bar = bar.transform;
		go.SetActive(true);
		return loader;
	}
}
