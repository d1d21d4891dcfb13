// Stand-in for UnityEngine's ParticleSystem (no particles): keeps its playing state (playing on awake, as Unity's default) and settings.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public float emissionRate { get; set; }
		public float startSpeed { get; set; }
		public float startLifetime { get; set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Clear() { }
		public bool IsAlive(bool withChildren) { return isPlaying; }
	}
}
