// Stand-in for UnityEngine.MonoBehaviour: scripts; the engine loop calls their messages by name and runs their coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void ResetEngineState()
		{
			base.ResetEngineState();
			started = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}
}
