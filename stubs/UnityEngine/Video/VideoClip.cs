// Stand-in for UnityEngine.Video's VideoClip (no pictures): a name, a length and a frame rate. Its constructor is not Unity's (Unity loads clips as assets).
namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		public VideoClip(string name, double length, double frameRate)
		{
			this.name = name;
			this.length = length;
			this.frameRate = frameRate;
		}

		public double length { get; }
		public double frameRate { get; }
	}
}
