// Stand-in for UnityEngine's RenderTexture (no rendering).
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
	}
}
