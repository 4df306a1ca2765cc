// Stand-in for Unity's UnityEngine.AI.NavMeshAgent. There is no navigation mesh here: nothing is
// walked, and CalculatePath takes the straight line to the target as a complete path.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }
}
