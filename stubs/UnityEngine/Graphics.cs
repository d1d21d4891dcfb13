// Stand-in for UnityEngine's Graphics (no rendering): keeps the last blit.
namespace UnityEngine
{
	public static class Graphics
	{
		internal static Texture lastSource;
		internal static RenderTexture lastDest;

		public static void Blit(Texture source, RenderTexture dest)
		{
			lastSource = source;
			lastDest = dest;
		}
	}
}
