// Engine stand-in: Transform and RectTransform with real local/world position, rotation and scale math (no shear).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Transform keeps local position, rotation and scale and works out world values by walking up
	/// its parents; reparenting calls Host.Activate or Host.Deactivate when the object's
	/// active-in-hierarchy state changes.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		[System.NonSerialized] internal Transform parentTransform;
		[System.NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		[System.NonSerialized] Vector3 localPos;
		[System.NonSerialized] Quaternion localRot = Quaternion.identity;
		[System.NonSerialized] Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Transform parent { get => parentTransform; set => SetParent(value, true); }
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
		public bool IsChildOf(Transform other)
		{
			for (Transform t = this; t != null; t = t.parentTransform) if (t == other) return true;
			return false;
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public void SetParent(Transform newParent) => SetParent(newParent, true);
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentTransform) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool nowActive = gameObject.activeInHierarchy;
			if (!gameObject.isAsset && wasActive != nowActive)
			{
				if (nowActive) Host.Activate(gameObject); else Host.Deactivate(gameObject);
			}
		}
		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		public Vector3 position
		{
			get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
			set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
			set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPos + localRot * Vector3.Scale(localScl, p);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) =>
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);

		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir, worldUp);
		}
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

		/// Takes the place of this transform on its object (AddComponent<RectTransform> on a plain object).
		internal void ReplaceWith(Transform other)
		{
			other.owner = owner;
			other.localPos = localPos; other.localRot = localRot; other.localScl = localScl;
			other.parentTransform = parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
			foreach (Transform c in children) { c.parentTransform = other; other.children.Add(c); }
			owner.components[owner.components.IndexOf(this)] = other;
			owner.ReplaceTransform(other);
		}
	}

	/// <summary>
	/// These are plain fields that drive no layout: anchors, pivot, sizeDelta and anchoredPosition
	/// never move localPosition, unlike Unity, where anchoredPosition and the anchors set it.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Vector2 anchoredPosition;
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
	}
}
