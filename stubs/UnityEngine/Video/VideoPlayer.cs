// Stand-in for UnityEngine.Video's VideoPlayer (no pictures): time and frame advance with the frames while playing, until the clip ends.
namespace UnityEngine.Video
{
	public sealed class VideoPlayer : Behaviour
	{
		VideoClip currentClip;

		public VideoClip clip
		{
			get { return currentClip; }
			set { currentClip = value; time = 0; }
		}

		public bool isPlaying { get; private set; }
		public double time { get; private set; }

		public long frame { get { return clip == null ? 0 : (long)(time * clip.frameRate); } }
		public ulong frameCount { get { return clip == null ? 0 : (ulong)(clip.length * clip.frameRate); } }

		public void Play()
		{
			if (clip == null)
				return;
			if (time >= clip.length)
				time = 0;
			isPlaying = true;
		}

		public void Pause() { isPlaying = false; }

		public void Stop()
		{
			isPlaying = false;
			time = 0;
		}

		/// <summary>
		/// Ignores trackIndex and adds an AudioSource if one is missing. Unity returns the source
		/// set for that track, which may be null.
		/// </summary>
		public AudioSource GetTargetAudioSource(ushort trackIndex)
		{
			AudioSource source = gameObject.GetComponent<AudioSource>();
			if (source == null)
				source = gameObject.AddComponent<AudioSource>();
			return source;
		}

		void Update()
		{
			if (!isPlaying || clip == null)
				return;
			time += Time.unscaledDeltaTime;
			if (time >= clip.length)
			{
				time = clip.length;
				isPlaying = false;
			}
		}
	}
}
