// Shared test setup: the host's state is global, so tests run one at a time, each on a fresh host and data folder.
// Helpers build what a scene would hold: cameras, tappable objects (a box collider), and taps through a camera.
using System.IO;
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
}
