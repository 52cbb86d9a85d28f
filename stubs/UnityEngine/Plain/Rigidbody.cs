// Stand-in for the engine's Rigidbody (UnityEngine): it keeps its mass and velocities; forces are
// taken but no physics is simulated.

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.TransformPoint(centerOfMass));
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
		}
	}
}
