// Shared test setup: the host's state is global, so tests run one at a time, each on a fresh host and data folder.
// Helpers build what a scene would hold: cameras, tappable objects (a box collider), and taps through a camera; and the
// objects several tests' scenes hold alike: scene 0's "Komunikacija", scene 1's loader, a room's loader.
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly string dataPath;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "program-tests", System.Guid.NewGuid().ToString("N"));
		Host.Reset(dataPath);
	}

	/// An orthographic camera at z -10 looking along +z (a HUD camera, or the main one when tagged "MainCamera").
	protected static Camera NewCamera(string name, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(position.x, position.y, -10f);
		var camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		return camera;
	}

	/// The HUD camera, named as the scripts find it ("HUDCamera"), looking at x.
	protected static Camera NewHudCamera(float x = 0f) => NewCamera("HUDCamera", new Vector3(x, 0f, 0f));

	/// The main camera (Camera.main), looking at x.
	protected static Camera NewMainCamera(float x = 0f) => NewCamera("Main Camera", new Vector3(x, 0f, 0f), "MainCamera");

	/// An object the scripts' raycasts can hit by name.
	protected static GameObject Button(string name, Transform parent, Vector3 position)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.position = position;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// Press and release on an object, as the player's finger would, seen through a camera.
	protected static void Tap(Camera camera, GameObject target) => Host.Tap(camera.WorldToScreenPoint(target.transform.position));

	/// A key pressed in one frame and released in the next (Escape is the device's Back key).
	protected static void PressKey(KeyCode key)
	{
		Host.KeyDown(key);
		Host.Frame();
		Host.KeyUp(key);
		Host.Frame();
	}

	/// An object under parent (a root when null).
	protected static GameObject Child(string name, Transform parent, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// An inactive object, so that what a test adds to it wakes only once the test has set its fields.
	protected static GameObject Inactive(string name, Transform parent = null) => Child(name, parent, false);

	protected static T Inactive<T>(string name, Transform parent = null) where T : Component => Inactive(name, parent).AddComponent<T>();

	/// Objects name0, name1, … under parent, inactive unless asked.
	protected static GameObject[] Many(string name, int count, Transform parent = null, bool active = false) =>
		Enumerable.Range(0, count).Select(i => Child(name + i, parent, active)).ToArray();

	/// The indices of the active objects.
	protected static int[] Shown(GameObject[] objects) => Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

	protected static Material NewMaterial() => new Material(Shader.Find("Standard"));

	/// A white texture of size × size (white is no makeup and no polish).
	protected static Texture2D White(int size = 16)
	{
		var texture = new Texture2D(size, size);
		texture.SetPixels(Enumerable.Repeat(Color.white, size * size).ToArray());
		return texture;
	}

	/// Scene 0's "Komunikacija" (the native bridge, kept across loads) with its five textures, white, set before Awake
	/// as the inspector sets them. host/Start.cs's Player.BuildScene0 builds it with the rest of scene 0.
	protected static Komunikacija NewKomunikacija(int size = 2)
	{
		var go = new GameObject("Komunikacija");
		go.SetActive(false);
		var k = go.AddComponent<Komunikacija>();
		k.tekturaZaNokti = White(size); k.tekturaZaNoktiBezStikera = White(size); k.tekturaMaskaZaGlitter = White(size);
		k.tekturaZaSminku = White(size); k.tekturaZaSminkuGlitter = White(size);
		go.SetActive(true);
		return k;
	}

	/// Registers scene 1, the between-scenes loader, as the start builds it: it loads BeetweenScenesManager.sceneToLoad.
	protected static void RegisterLoaderScene() => Host.Scene(1, "MedjuScena", () => Player.BuildScene1());

	/// A room's loader: switched on, it loads scene 1.
	protected static GameObject NewRoomLoader()
	{
		var loader = new GameObject("Loader");
		loader.SetActive(false);
		var bar = new GameObject("loader_bar");
		bar.transform.SetParent(loader.transform, false);
		loader.AddComponent<Loader>().loader_bar = bar.transform;
		return loader;
	}
}
