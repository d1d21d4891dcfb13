// Stand-in for UnityEngine's Camera (no rendering): keeps its settings and projects points through a perspective or orthographic view.
using System;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return EngineLoop.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
					.SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;

		float TanHalfFov { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		/// <summary>
		/// Always the whole screen's ratio, while Unity uses the camera's own aspect, which a set
		/// value or its viewport rect can change.
		/// </summary>
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = orthographic ? orthographicSize : p.z * TanHalfFov;
			return new Vector3((p.x / (h * Aspect) + 1f) * 0.5f * Screen.width, (p.y / h + 1f) * 0.5f * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = orthographic ? orthographicSize : position.z * TanHalfFov;
			Vector3 p = new Vector3((position.x * 2f - 1f) * h * Aspect, (position.y * 2f - 1f) * h, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
