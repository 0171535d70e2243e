// Engine stand-in: cameras (orthographic and perspective projection over the camera's rect of the screen), colliders and
// Physics.Raycast against the world bounds of active, enabled colliders (rotation ignored). Nothing is rendered or simulated.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture;
		public Color backgroundColor = Color.black;

		/// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		/// <summary>
		/// Read-only here and always the pixel rect's ratio (1 when its height is 0); Unity's
		/// aspect can also be set by a script.
		/// </summary>
		public float aspect => pixelRect.height == 0f ? 1f : pixelRect.width / pixelRect.height;

		/// Half the view's extent at a distance in front of the camera.
		Vector2 HalfExtent(float distance)
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
			return new Vector2(h * aspect, h);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			Vector2 half = HalfExtent(p.z);
			var local = new Vector3(((p.x - r.x) / r.width * 2f - 1f) * half.x, ((p.y - r.y) / r.height * 2f - 1f) * half.y, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			Rect r = pixelRect;
			Vector2 half = HalfExtent(local.z);
			return new Vector3((local.x / half.x + 1f) * 0.5f * r.width + r.x, (local.y / half.y + 1f) * 0.5f * r.height + r.y, local.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return ScreenToWorldPoint(new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z));
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, direction);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// Centre and size in local space, before the object's scale.
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.one;

		internal void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(LocalCenter);
			Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale);
			Vector3 half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
			min = c - half; max = c + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => size;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter => center;
		/// <summary>
		/// Unity scales a sphere's radius by the largest absolute axis of the object's lossy scale;
		/// WorldBounds here scales each axis on its own, so a non-uniform scale gives a stretched
		/// box.
		/// </summary>
		internal override Vector3 LocalSize => Vector3.one * radius * 2f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize
		{
			get
			{
				Vector3 s = Vector3.one * radius * 2f;
				s[direction] = Mathf.Max(height, radius * 2f);
				return s;
			}
		}
	}

	/// A mesh collider takes the unit box of the stand-in's meshes (no vertices are kept).
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Vector2 textureCoord { get; internal set; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(new Ray(origin, direction), out hitInfo);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			bool hit = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.WorldBounds(out Vector3 min, out Vector3 max);
				if (!Enter(ray, min, max, out float d) || d > maxDistance || (hit && d >= hitInfo.distance)) continue;
				Vector3 p = ray.GetPoint(d);
				// textureCoord is filled for every collider, as the hit point's x and y across the
				// world bounds; Unity gives real mesh UVs only for a MeshCollider and zero for
				// other colliders.
				hitInfo = new RaycastHit
				{
					collider = c, point = p, distance = d,
					textureCoord = new Vector2(Ratio(p.x, min.x, max.x), Ratio(p.y, min.y, max.y)),
				};
				hit = true;
			}
			return hit;
		}

		static float Ratio(float v, float min, float max) => max - min == 0f ? 0f : (v - min) / (max - min);

		/// Where the ray enters the box (slab method); a ray that starts inside does not hit it, as with Unity's colliders.
		static bool Enter(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < min[i] || o > max[i]) { distance = 0f; return false; }
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				if (t1 > t2) (t1, t2) = (t2, t1);
				near = Mathf.Max(near, t1); far = Mathf.Min(far, t2);
			}
			distance = near;
			return near <= far && near >= 0f;
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;
	}
}
