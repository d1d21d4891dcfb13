// Stand-ins for Unity's coroutine yield types; the engine loop waits on them.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	/// <summary>
	/// Lacks isDone and progress, which Unity's AsyncOperation has.
	/// </summary>
	public class AsyncOperation : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;

		public bool MoveNext() => keepWaiting;

		public void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;

		public WaitForSecondsRealtime(float time) => until = Time.realtimeSinceStartup + time;

		public override bool keepWaiting => Time.realtimeSinceStartup < until;
	}
}
