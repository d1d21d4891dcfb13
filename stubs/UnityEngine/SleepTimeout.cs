// Stand-in for UnityEngine's SleepTimeout constants.
namespace UnityEngine
{
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
