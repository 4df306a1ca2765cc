// Replacement for CopyTransform of the unityutilities library, which no package registry serves,
// written from Hand's calls alone: each frame its object takes target's pose with the offsets in
// the target's space. No physics runs here, so every follow type sets the pose directly.
using UnityEngine;

namespace unityutilities
{
    public class CopyTransform : MonoBehaviour
    {
        public enum FollowType
        {
            Velocity
        }

        public Transform target;
        public bool followPosition;
        public bool followRotation;
        public bool useFixedUpdatePos;
        public bool useFixedUpdateRot;
        public Space positionOffsetCoordinateSystem;
        public Vector3 positionOffset;
        public Space rotationOffsetCoordinateSystem;
        public Quaternion rotationOffset = Quaternion.identity;
        public FollowType positionFollowType;
        public FollowType rotationFollowType;
        public float snapIfAngleGreaterThan;
        public float snapIfDistanceGreaterThan;

        void Update()
        {
            if (target == null)
            {
                return;
            }
            if (followPosition)
            {
                transform.position = target.TransformPoint(positionOffset);
            }
            if (followRotation)
            {
                transform.rotation = target.rotation * Quaternion.Inverse(rotationOffset);
            }
        }
    }
}
