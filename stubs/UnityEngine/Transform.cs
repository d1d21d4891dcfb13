// Stand-in for UnityEngine.Transform: parent/child hierarchy with real local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTrans;

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => parentTrans;
			// Keeps world position and rotation but not world scale; Unity's parent setter also
			// adjusts localScale.
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				AttachTo(value);
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			get => parentTrans == null ? localPosition : parentTrans.TransformPoint(localPosition);
			set => localPosition = parentTrans == null ? value : parentTrans.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTrans == null ? localRotation : parentTrans.rotation * localRotation;
			set => localRotation = parentTrans == null ? value : Quaternion.Inverse(parentTrans.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		internal void AttachTo(Transform newParent)
		{
			parentTrans?.children.Remove(this);
			parentTrans = newParent;
			newParent?.children.Add(this);
		}

		internal void SetLocal(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parentTrans == null ? local : parentTrans.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTrans == null ? p : parentTrans.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		/// <summary>
		/// Matches direct children by name only, while Unity's Find also follows slash-separated
		/// paths.
		/// </summary>
		public Transform Find(string n) => children.Find(c => c.gameObject.name == n);

		public Transform GetChild(int index) => children[index];

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
