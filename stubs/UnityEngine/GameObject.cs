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
			FillSerializedFields(c, 0);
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

		/// <summary>Unity's serializer gives a new component empty arrays and lists and instances of its [Serializable] classes.</summary>
		static void FillSerializedFields(object target, int depth)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.GetValue(target) != null)
					{
						continue;
					}
					if (ft.IsArray)
					{
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						f.SetValue(target, Activator.CreateInstance(ft));
					}
					else if (ft.IsClass && ft.IsSerializable && depth < 7 && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object value = Activator.CreateInstance(ft);
						FillSerializedFields(value, depth + 1);
						f.SetValue(target, value);
					}
				}
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, a missing receiver is skipped silently instead of logged as an error, and
		/// an inactive object still gets the call.
		/// </summary>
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
