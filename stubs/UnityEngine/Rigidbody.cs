// Stand-in for UnityEngine's Rigidbody (no physics): a force pushes its velocity as on a body of mass 1.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force; }
	}
}
