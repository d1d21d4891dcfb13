// Stand-in for UnityEngine.GameObject: components, tags, active flags through the hierarchy, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			scene = SceneManager.GetActiveScene();
			EngineLoop.objects.Add(this);
		}

		public Transform transform { get; }

		public string tag { get; set; } = "Untagged";

		public Scene scene { get; internal set; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			active = value;
			if (parentActive)
			{
				if (value)
				{
					Activate();
				}
				else
				{
					Deactivate();
				}
			}
		}

		internal void Activate()
		{
			foreach (Component c in components.ToArray())
			{
				if (!c.awoken)
				{
					c.awoken = true;
					EngineLoop.Send(c, "Awake");
				}
				if (c is Behaviour b && b.enabled && activeInHierarchy)
				{
					EngineLoop.Send(c, "OnEnable");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active && activeInHierarchy)
				{
					child.gameObject.Activate();
				}
			}
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour b && b.enabled && c.awoken)
				{
					EngineLoop.Send(c, "OnDisable");
				}
				if (c is MonoBehaviour m)
				{
					EngineLoop.StopRoutines(m);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active)
				{
					child.gameObject.Deactivate();
				}
			}
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		internal T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy)
			{
				c.awoken = true;
				EngineLoop.Send(c, "Awake");
				if (c is Behaviour b && b.enabled && activeInHierarchy)
				{
					EngineLoop.Send(c, "OnEnable");
				}
			}
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			int args = value == null ? 0 : 1;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					MethodInfo m = EngineLoop.FindMethod(c.GetType(), methodName, args) ?? EngineLoop.FindMethod(c.GetType(), methodName, 1 - args);
					if (m != null)
					{
						EngineLoop.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
					}
				}
			}
		}
	}
}
