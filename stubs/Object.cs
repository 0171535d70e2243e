// Engine stand-in: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour) with Unity's lifecycle,
// messages by name, coroutines and Invoke. The player loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] private string objectName = "";

		public string name { get => objectName; set => objectName = value; }

		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Host.ScheduleDestroy(obj, t);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Host.Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T g) found.Add(g);
				foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation, null);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, null, null, parent);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, null, null, parent);

		/// Copy of an asset (not a scene object) for Instantiate; textures override it to copy their pixels.
		internal virtual Object CloneAsset() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfFlag = true;
		[NonSerialized] internal bool keepOnLoad;
		[NonSerialized] internal bool isAsset;
		[NonSerialized] private Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool inScene, Transform transformOfType = null)
		{
			this.name = name;
			ownTransform = transformOfType ?? new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (inScene) Host.AddObject(this);
		}

		public Transform transform => ownTransform;
		internal void ReplaceTransform(Transform t) => ownTransform = t;
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => !destroyed && activeSelfFlag && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Any string compares here; Unity reports an error when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public bool CompareTag(string t) => tag == t;

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			bool now = activeInHierarchy;
			if (isAsset || was == now) return;
			if (now) Host.Activate(this); else Host.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) || type.IsSubclassOf(typeof(Transform)))
			{
				if (type == typeof(RectTransform) && !(ownTransform is RectTransform)) ownTransform.ReplaceWith(new RectTransform());
				return ownTransform;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			if (!isAsset && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, list);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) =>
			Messages.Send(new[] { this }, methodName, value, options);
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Messages.Send(GetComponentsInChildren<Transform>().Select(t => t.gameObject), methodName, value, options);
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Messages.Send(chain, methodName, value, options);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Host.Objects())
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == path[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// An undefined tag gives an empty array in this stub, whereas Unity throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Host.Objects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner?.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public new string name { get => owner.name; set => owner.name = value; }
		public bool CompareTag(string t) => owner.tag == t;

		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);

		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			owner.BroadcastMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool enabledFlag = true;
		[NonSerialized] internal bool awoken, started, onEnableCalled;

		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (owner == null || owner.isAsset || !owner.activeInHierarchy) return;
				if (value) Host.Wake(this); else Host.Disable(this);
			}
		}
		public bool isActiveAndEnabled => enabledFlag && owner != null && owner.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!Host.CanRun(this)) return Host.StartCoroutine(this, null, methodName);
			var routine = (IEnumerator)Messages.Call(this, m, value);
			return routine == null ? null : Host.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) => Host.StopCoroutines(this, c => c.methodName == methodName);
		public void StopCoroutine(Coroutine routine) => Host.StopCoroutines(this, c => c == routine);
		public void StopCoroutine(IEnumerator routine) => Host.StopCoroutines(this, c => c.Runs(routine));
		public void StopAllCoroutines() => Host.StopCoroutines(this, c => true);

		public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Host.CancelInvokes(this, null);
		public void CancelInvoke(string methodName) => Host.CancelInvokes(this, methodName);
		public bool IsInvoking(string methodName) => Host.IsInvoking(this, methodName);
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// A running coroutine: a stack of iterators (nested ones on top) and what the top one waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal int waitFrame;
		internal float waitUntil;
		internal bool done;
		internal bool Runs(IEnumerator e) => stack.Contains(e);
	}

	/// Finds and calls script methods by name, as SendMessage, Invoke, StartCoroutine(string) and the engine's own messages do.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static MethodInfo[] Candidates(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(All).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
					&& !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition() && o.GetParameters().Length == m.GetParameters().Length)));
			return cache[(type, name)] = list.ToArray();
		}

		/// The method a call by name reaches: the most derived one, taking the one-parameter form when a value is given.
		internal static MethodInfo Find(Type type, string name, bool withValue)
		{
			MethodInfo[] c = Candidates(type, name);
			return c.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? c.FirstOrDefault();
		}

		internal static object Call(object target, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && value == null)
			{
				Debug.LogError("Failed to call function " + m.Name + " of class " + target.GetType().Name
					+ "\nCalling function " + m.Name + " with no parameters but the function requires 1.");
				return null;
			}
			object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			try { return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture); }
			catch (Exception) { return type.IsValueType ? Activator.CreateInstance(type) : null; }
		}

		/// Calls the message on every MonoBehaviour of the given active objects; returns whether any received it.
		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed) continue;
					MethodInfo m = Find(c.GetType(), name, value != null);
					if (m == null) continue;
					received = true;
					Call(mb, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// An engine message (Awake, Update, ...) to one behaviour, if its class has it; one written as a coroutine
		/// (IEnumerator Start) runs as one.
		internal static void Engine(Behaviour b, string name, object value = null)
		{
			MethodInfo m = Find(b.GetType(), name, value != null);
			if (m != null && Call(b, m, value) is IEnumerator routine && b is MonoBehaviour mb) Host.StartCoroutine(mb, routine, name);
		}
	}

	/// Instantiate: copies a hierarchy with its components, as Unity's serializer does: public and [SerializeField] fields of
	/// scripts, every field of engine components; references into the original's hierarchy point at the clone's parts.
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = original.CloneAsset();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyObjects(source, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			root.name = source.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (GameObject go in root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)) Host.AddObject(go);
			if (root.activeInHierarchy) Host.Activate(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyObjects(GameObject from, Dictionary<object, object> map)
		{
			var to = new GameObject(from.name, false, (Transform)Activator.CreateInstance(from.transform.GetType(), true));
			to.tag = from.tag;
			to.layer = from.layer;
			to.activeSelfFlag = from.activeSelfFlag;
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			CopyFields(from.transform, to.transform, map);
			foreach (Component c in from.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = to;
				if (c is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
				to.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.transform.children)
				CopyObjects(child.gameObject, map).transform.SetParent(to.transform, false);
			return to;
		}

		static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!IsEngine(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (Copy(f.GetValue(from), map, out object value)) f.SetValue(to, value);
				}
		}

		/// The clone's value for a field; false where Unity's serializer would not carry the value over.
		static bool Copy(object value, Dictionary<object, object> map, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return true;
			if (value is Object o) { if (map.TryGetValue(o, out object mapped)) result = mapped; return true; }
			if (value.GetType().IsValueType) return true;
			if (value is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) if (Copy(a.GetValue(i), map, out object e)) copy.SetValue(e, i);
				result = copy;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)value) { Copy(item, map, out object e); list.Add(e); }
				result = list;
				return true;
			}
			// A field of a serializable class type that is null stays null in the clone, whereas
			// Unity's serializer puts a new empty instance there.
			if (vt.IsSerializable && !(vt.Namespace ?? "").StartsWith("System"))
			{
				object copy = Activator.CreateInstance(vt, true);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && Copy(f.GetValue(value), map, out object e))
							f.SetValue(copy, e);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
