// Stand-in for UnityEngine's Texture (no image data).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
