// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, where a component always belongs to a GameObject, go can be null here, and
	/// then transform gives null and name is the component's own.
	/// </summary>
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;

		public override string name
		{
			get => go == null ? base.name : go.name;
			set
			{
				if (go == null) base.name = value; else go.name = value;
			}
		}

		public Transform transform => go?.transform;

		public T GetComponent<T>() => go.GetComponent<T>();

		public T[] GetComponents<T>() => go.GetComponents<T>();

		internal virtual void ResetEngineState()
		{
			awoken = false;
			go = null;
		}
	}
}
