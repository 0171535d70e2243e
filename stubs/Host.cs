// Engine stand-in: UnityEngine.Host, the part the Unity player plays outside the scripts (the player loop, input, scenes,
// prefabs, native messages, records of calls that leave the game), and the lifecycle it drives. See shared/STANDIN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Host
	{
		/// Every Debug line, in order (warnings, errors and exceptions carry a prefix).
		public static readonly List<string> Log = new List<string>();
		/// One line per call that leaves the game (native activity, OpenURL, Quit, Vibrate, CaptureScreenshot, ads, billing...).
		public static readonly List<string> Calls = new List<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string name, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly Queue<(string obj, string method, string arg)> native = new Queue<(string, string, string)>();
		static (int index, AsyncOperation op)? pendingLoad;
		static float fixedTime;
		internal static Scene activeScene = new Scene(0, "");

		internal static void Record(string call) => Calls.Add(call);
		internal static IEnumerable<GameObject> Objects() => objects.Where(o => !o.destroyed).ToArray();
		internal static void AddObject(GameObject go) { if (!objects.Contains(go)) objects.Add(go); }

		/// Empties the scene, resets time, input, records and registrations, seeds Random, points persistentDataPath at
		/// dataPath (default: $PROGRAM_DATA_PATH, else "Program" under local application data) and loads PlayerPrefs from there.
		public static void Reset(string dataPath = null, int seed = 0)
		{
			if (Application.dataFolder != null) PlayerPrefs.Save();
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); scenes.Clear(); prefabs.Clear(); native.Clear();
			pendingLoad = null;
			activeScene = new Scene(0, "");
			Log.Clear(); Calls.Clear();
			Time.Reset();
			fixedTime = 0f;
			Input.Reset();
			Screen.width = 1280; Screen.height = 720;
			ResetPlainStatics();
			Random.InitState(seed);
			dataPath ??= Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH");
			dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");
			Directory.CreateDirectory(dataPath);
			Application.dataFolder = dataPath;
			PlayerPrefs.Load();
		}

		/// Ends the run as the player does when the app quits: OnApplicationQuit to every behaviour, every object destroyed
		/// (OnDisable, OnDestroy), then PlayerPrefs saved.
		public static void Quit()
		{
			foreach (Behaviour b in Behaviours()) Messages.Engine(b, "OnApplicationQuit");
			foreach (GameObject go in Objects().Where(o => o.transform.parent == null)) DestroyNow(go);
			PlayerPrefs.Save();
		}

		/// The app going to the background (true) or coming back (false): OnApplicationPause to every behaviour.
		public static void Pause(bool paused)
		{
			foreach (Behaviour b in Behaviours()) Messages.Engine(b, "OnApplicationPause", paused);
		}

		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Scene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
		/// What Resources.Load returns for a prefab path; the object leaves the scene and becomes an asset.
		public static void Prefab(string resourcesPath, GameObject prefab)
		{
			foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) { t.gameObject.isAsset = true; objects.Remove(t.gameObject); }
			prefabs[resourcesPath] = prefab;
		}
		internal static GameObject FindPrefab(string path) => prefabs.TryGetValue(path, out GameObject p) ? p : null;

		/// A call from the native side, as Android's UnitySendMessage makes it.
		public static void NativeSend(string objectName, string method, string arg)
		{
			GameObject target = GameObject.Find(objectName);
			if (target == null) Debug.Log("UnitySendMessage: object " + objectName + " not found");
			else target.SendMessage(method, arg);
		}
		/// A native answer that arrives at the start of the next frame.
		internal static void NativeLater(string objectName, string method, string arg) => native.Enqueue((objectName, method, arg));

		public static void MouseDown(Vector3 screen) => Input.Mouse(screen, true);
		public static void MouseUp(Vector3 screen) => Input.Mouse(screen, false);
		public static void MouseMove(Vector3 screen) => Input.mousePosition = screen;
		public static void KeyDown(KeyCode key) => Input.Key(key, true);
		public static void KeyUp(KeyCode key) => Input.Key(key, false);
		/// The touches of the next frame (they last that frame).
		public static void Touches(params Touch[] touches) => Input.touches = touches;
		public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
		public static void Tap(Vector3 screen) { MouseDown(screen); Frame(); MouseUp(screen); Frame(); }

		public static void Run(float seconds, float dt = 1f / 60f)
		{
			float end = Time.unscaledTime + seconds - dt * 0.001f;
			while (Time.unscaledTime < end) Frame(dt);
		}

		/// One player-loop frame, in Unity's order.
		public static void Frame(float dt = 1f / 60f)
		{
			Time.Advance(dt);
			while (native.Count > 0) { var n = native.Dequeue(); NativeSend(n.obj, n.method, n.arg); }
			foreach (Behaviour b in Behaviours()) if (b.enabledFlag && !b.started && Runs(b)) { b.started = true; Messages.Engine(b, "Start"); }
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.inFixed = true;
				Each("FixedUpdate");
				Time.inFixed = false;
				Resume(c => c.waitingFor is WaitForFixedUpdate && c.waitFrame < Time.frameCount);
			}
			Each("Update");
			foreach (var inv in invokes.ToArray())
			{
				if (inv.due > Time.time || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed) continue;
				if (inv.rate > 0f) invokes.Add((inv.owner, inv.name, inv.due + inv.rate, inv.rate));
				MethodInfoCall(inv.owner, inv.name);
			}
			Resume(c => c.waitFrame < Time.frameCount && c.waitingFor switch
			{
				null => true,
				WaitForSeconds w => Time.time >= c.waitUntil,
				AsyncOperation op => op.isDone,
				Coroutine inner => inner.done,
				WWW www => true,
				YieldInstruction _ => false,
				_ => true,
			});
			Each("LateUpdate");
			Resume(c => c.waitingFor is WaitForEndOfFrame);
			foreach (var d in destroys.ToArray())
				if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			if (pendingLoad.HasValue) LoadNow();
		}

		static void MethodInfoCall(MonoBehaviour owner, string name)
		{
			var m = Messages.Find(owner.GetType(), name, false);
			if (m == null) Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
			else Messages.Call(owner, m, null);
		}

		static bool Runs(Behaviour b) => !b.destroyed && b.owner != null && !b.owner.isAsset && b.owner.activeInHierarchy && b.awoken;
		static IEnumerable<Behaviour> Behaviours() =>
			Objects().SelectMany(o => o.components).OfType<Behaviour>().Where(b => !b.destroyed).ToArray();
		static bool Updates(Behaviour b) => b.enabledFlag && b.started && Runs(b);
		/// A pass calls only the behaviours that were enabled, active and started when it began (Unity's update list).
		static void Each(string message)
		{
			foreach (Behaviour b in Behaviours().Where(Updates).ToArray()) if (Updates(b)) Messages.Engine(b, message);
		}

		// ---- lifecycle ----

		/// Awake (once) and OnEnable for a behaviour whose object is active.
		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Messages.Engine(b, "Awake"); }
			if (b.enabledFlag && !b.onEnableCalled && !b.destroyed && b.owner.activeInHierarchy) { b.onEnableCalled = true; Messages.Engine(b, "OnEnable"); }
		}
		internal static void Disable(Behaviour b)
		{
			if (!b.onEnableCalled) return;
			b.onEnableCalled = false;
			Messages.Engine(b, "OnDisable");
		}
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b) { Disable(b); if (b is MonoBehaviour mb) StopCoroutines(mb, _ => true); }
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			destroys.Add((obj, Time.time + t));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.parentTransform?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component comp) { DestroyComponent(comp); comp.owner.components.Remove(comp); }
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.owner.activeInHierarchy) Disable(b);
				if (b.awoken) Messages.Engine(b, "OnDestroy");
				if (b is MonoBehaviour mb) { StopCoroutines(mb, _ => true); CancelInvokes(mb, null); }
			}
			c.destroyed = true;
		}

		// ---- coroutines and Invoke ----

		internal static bool CanRun(MonoBehaviour owner) => owner.owner != null && owner.owner.activeInHierarchy && !owner.destroyed;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!CanRun(owner))
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			if (routine == null) return null;
			var c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToArray()) { coroutines.Remove(c); c.done = true; }
		}

		static void Resume(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && ready(c)) Step(c);
		}

		/// Runs a coroutine until its next yield, entering nested iterators at once as Unity does.
		static void Step(Coroutine c)
		{
			while (true)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); moved = false; c.stack.Clear(); }
				if (!coroutines.Contains(c)) return;
				if (!moved)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (current is Coroutine inner && inner.done) continue;
				c.waitingFor = current;
				c.waitFrame = Time.frameCount;
				if (current is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate) =>
			invokes.Add((owner, name, Time.time + time, rate));
		internal static void CancelInvokes(MonoBehaviour owner, string name) =>
			invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		internal static bool IsInvoking(MonoBehaviour owner, string name) =>
			invokes.Any(i => i.owner == (object)owner && i.name == name);

		// ---- scenes ----

		internal static AsyncOperation RequestLoad(int index)
		{
			var op = new AsyncOperation();
			pendingLoad = (index, op);
			return op;
		}
		/// <summary>
		/// An unknown name is logged and gives -1, and LoadLevel and LoadScene still pass that on
		/// to RequestLoad, so a load happens at the end of the frame; Unity logs the error and
		/// loads nothing.
		/// </summary>
		internal static int SceneIndex(string name)
		{
			if (activeScene.name == name) return activeScene.buildIndex;
			foreach (var s in scenes) if (s.Value.name == name) return s.Key;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return -1;
		}
		static void LoadNow()
		{
			var (index, op) = pendingLoad.Value;
			pendingLoad = null;
			foreach (GameObject go in Objects().Where(o => o.transform.parent == null && !o.keepOnLoad)) DestroyNow(go);
			// An index with no registered scene still loads, clearing the scene into an empty one
			// named "Scene" plus the index (for -1, "Scene-1"); Unity logs an error and keeps the
			// current scene.
			activeScene = new Scene(index, scenes.TryGetValue(index, out var s) ? s.name : "Scene" + index);
			Time.timeSinceLevelLoad = 0f;
			s.build?.Invoke();
			foreach (Behaviour b in Behaviours()) if (Runs(b)) Messages.Engine(b, "OnLevelWasLoaded", index);
			op.isDone = true;
			op.progress = 1f;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Inside FixedUpdate this keeps the frame's time, where Unity returns the time of the
		/// fixed step being run.
		/// </summary>
		public static float time { get; private set; }
		/// <summary>
		/// Frame steps are not capped here; Unity clamps deltaTime to Time.maximumDeltaTime, a
		/// third of a second by default, so a long Host frame gives a larger value and more
		/// FixedUpdate passes than a device would.
		/// </summary>
		public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Grows only by the dt each Host frame is given, not by the wall clock as Unity's does.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		static float frameDelta;
		internal static bool inFixed;

		internal static void Reset()
		{
			time = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = frameDelta = 0f;
			frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; inFixed = false;
		}
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt; unscaledTime += dt; realtimeSinceStartup += dt;
			frameDelta = dt * timeScale; time += frameDelta; timeSinceLevelLoad += frameDelta;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Write(message?.ToString() ?? "Null");
		public static void LogWarning(object message) => Write("Warning: " + message);
		public static void LogError(object message) => Write("Error: " + message);
		public static void LogException(Exception e) => Write("Exception: " + e);
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		static void Write(string line) { Host.Log.Add(line); Console.WriteLine(line); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Application
	{
		internal static string dataFolder;
		public static string persistentDataPath => dataFolder;
		/// <summary>
		/// Always Android, unlike Unity, which reports the platform actually running (an editor
		/// platform in the editor).
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Stored only: frames keep the dt Host is given, where Unity paces its frames toward this
		/// rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel => Host.activeScene.buildIndex;
		public static string loadedLevelName => Host.activeScene.name;
		public static void LoadLevel(int index) => Host.RequestLoad(index);
		public static void LoadLevel(string name) => LoadLevel(Host.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(int index) => Host.RequestLoad(index);
		public static void OpenURL(string url) => Host.Record("Application.OpenURL(" + url + ")");
		/// <summary>
		/// Only records the call and the game runs on; Unity closes the player, and here Host.Quit
		/// is what sends OnApplicationQuit and destroys the objects.
		/// </summary>
		public static void Quit() => Host.Record("Application.Quit()");

		/// Writes a blank PNG of the screen's size; the name is taken inside persistentDataPath, as on the device.
		public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 0);
		public static void CaptureScreenshot(string filename, int superSize)
		{
			Host.Record("Application.CaptureScreenshot(" + filename + ")");
			int k = Math.Max(1, superSize);
			var shot = new Texture2D(Screen.width * k, Screen.height * k, TextureFormat.RGB24, false);
			string path = persistentDataPath + (filename.StartsWith("/") ? "" : "/") + filename;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, shot.EncodeToPNG());
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		/// <summary>
		/// Setting it only stores the value; width and height do not swap as on a device that
		/// rotates to the new orientation.
		/// </summary>
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		/// <summary>
		/// Never read here: the load completes in one step at a frame's end whatever this holds; in
		/// Unity, false holds an async load at progress 0.9 and keeps the scene from activating.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}
}

// Five scripts import this namespace and use nothing from it; a namespace exists for another assembly only with a type in it.
namespace UnityEngine.EventSystems { public class EventSystem : Behaviour { } }

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
		public int buildIndex { get; }
		public string name { get; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => Host.activeScene;
		public static void LoadScene(int buildIndex) => Host.RequestLoad(buildIndex);
		public static void LoadScene(string sceneName) => Host.RequestLoad(Host.SceneIndex(sceneName));
	}
}
