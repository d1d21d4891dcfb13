// The frame loop that Unity's player runs, driven here by the host: messages by name, fixed steps, coroutines, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal const float fixedDeltaTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static float fixedTime;
		static int frameCount;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
			public int startFrame;
		}

		/// <summary>Runs one frame of dt real seconds.</summary>
		public static void Frame(float dt)
		{
			frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.realtimeSinceStartup += dt;
			float scaled = dt * Time.timeScale;
			float now = Time.time + scaled;
			Time.deltaTime = scaled;
			DestroyDue();
			foreach (MonoBehaviour m in Behaviours().OfType<MonoBehaviour>().Where(m => !m.started).ToList())
			{
				if (Alive(m))
				{
					m.started = true;
					Send(m, "Start");
				}
			}
			// Runs fixed steps until fixed time catches up, with no cap: Unity bounds a long frame
			// through Time.maximumDeltaTime, but here Frame(1f) at time scale 1 runs 50
			// FixedUpdate calls.
			while (fixedTime + fixedDeltaTime <= now + 1e-5f)
			{
				fixedTime += fixedDeltaTime;
				Time.time = fixedTime;
				Time.deltaTime = fixedDeltaTime;
				Broadcast("FixedUpdate");
			}
			Time.time = now;
			Time.deltaTime = scaled;
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.startFrame != frameCount && routines.Contains(r))
				{
					Step(r);
				}
			}
			Broadcast("LateUpdate");
			foreach (Behaviour b in Behaviours().Where(b => Alive(b) && b.GetComponent<Camera>() is Camera c && Alive(c)))
			{
				Send(b, "OnPreRender");
			}
			GUILayout.texts.Clear();
			// Called once per frame here, whereas Unity calls OnGUI at least twice a frame, for
			// layout and repaint, plus once per input event.
			Broadcast("OnGUI");
			Input.EndFrame();
			DestroyDue();
		}

		/// <summary>Destroys what is due: at the end of a frame, and before the next one what was destroyed between frames (as in a scene's Awake).</summary>
		static void DestroyDue()
		{
			foreach (var d in doomed.ToList())
			{
				if (d.at <= Time.time)
				{
					doomed.Remove(d);
					DestroyNow(d.obj);
				}
			}
		}

		/// <summary>A fresh start of the program: every object is gone; saved data stays on disk unless keepSavedData is false.</summary>
		public static void Reset(bool keepSavedData = false)
		{
			foreach (GameObject go in objects.ToList())
			{
				Kill(go);
			}
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			Application.Reset();
			PlayerPrefs.Reset();
			if (!keepSavedData && System.IO.Directory.Exists(Application.savePath))
			{
				System.IO.Directory.Delete(Application.savePath, true);
			}
			SwiftSDK.answerPaid = false;
			AndroidJavaClass.calls.Clear();
		}

		internal static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject != null && b.gameObject.activeInHierarchy;

		static List<Behaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();

		static void Broadcast(string message)
		{
			foreach (Behaviour b in Behaviours())
			{
				if (Alive(b) && (!(b is MonoBehaviour m) || m.started))
				{
					Send(b, message);
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (!methods.TryGetValue((type, name, args), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
				}
				methods[(type, name, args)] = found;
			}
			return found;
		}

		internal static void Send(Component c, string message)
		{
			MethodInfo m = FindMethod(c.GetType(), message, 0);
			if (m != null)
			{
				Invoke(c, m, null);
			}
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the script's own exception, which ends the whole Frame call; Unity logs
				// a script's exception and still calls the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body, startFrame = frameCount };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (r.owner.destroyed || r.owner.gameObject == null || !r.owner.gameObject.activeInHierarchy)
			{
				routines.Remove(r);
				return;
			}
			if ((r.wait is WaitForSeconds && Time.time < r.until) || (r.wait is CustomYieldInstruction c && c.keepWaiting))
			{
				return;
			}
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			// Only WaitForSeconds and CustomYieldInstruction hold a routine back; anything else
			// yielded, a nested coroutine included, resumes after the next Update, while Unity
			// waits for a nested coroutine to finish.
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds w)
			{
				r.until = Time.time + w.seconds;
			}
		}

		internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == (object)owner);

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null))
			{
				doomed.Add((obj, Time.time + t));
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy)
				{
					go.Deactivate();
				}
				go.transform.AttachTo(null);
				Kill(go);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
				{
					Send(c, "OnDisable");
				}
				if (c is MonoBehaviour m)
				{
					StopRoutines(m);
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour m)
				{
					StopRoutines(m);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				Kill(child.gameObject);
			}
		}
	}
}
