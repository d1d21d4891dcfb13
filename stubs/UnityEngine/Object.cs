// Stand-in for UnityEngine.Object: names, Unity's null rule (a destroyed object equals null), Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);

		public static bool operator !=(Object x, Object y) => !(x == y);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;

		public static void Destroy(Object obj) => EngineLoop.Destroy(obj, 0f);

		public static void Destroy(Object obj, float t) => EngineLoop.Destroy(obj, t);

		/// <summary>
		/// Empty here; in Unity the object is moved to a scene that is kept when other scenes load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>
		/// Clones GameObjects only: passing a component fails the cast, whereas Unity clones that
		/// component's whole GameObject and returns the copied component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Clone((GameObject)(Object)original);

		static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Object copy in map.Values)
			{
				if (copy is Component c && !(copy is Transform))
				{
					Remap(c, map);
				}
			}
			if (root.activeInHierarchy)
			{
				root.Activate();
			}
			return root;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name) { tag = original.tag };
			go.active = original.active;
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.SetLocal(original.transform);
			go.transform.AttachTo(parent);
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				var copy = (Component)c.MemberwiseClone();
				copy.ResetEngineState();
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children)
			{
				CloneTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (v is IList list && !(v is string) && f.FieldType != typeof(string))
					{
						IList copy = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
						for (int i = 0; i < copy.Count; i++)
						{
							if (copy[i] is Object e && map.TryGetValue(e, out Object m))
							{
								copy[i] = m;
							}
						}
						f.SetValue(c, copy);
					}
				}
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineLoop.objects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (type.IsInstanceOfType(c))
						{
							return c;
						}
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}
}
