// Stand-in for UnityEngine's AudioSource (no sound): keeps its mute flag.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public bool mute { get; set; }
	}
}
