// Stand-in for Unity's UnityEngine.Rigidbody: keeps its flags and the torque added; no physics is
// simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float maxAngularVelocity = 7;

        public Vector3 torque { get; private set; }

        public void AddTorque(Vector3 value)
        {
            torque += value;
        }
    }
}
