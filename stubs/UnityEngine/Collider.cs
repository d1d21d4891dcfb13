// Stand-in for UnityEngine's Collider (no physics).
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
