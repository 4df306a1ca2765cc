// Stand-in for Unity's UnityEngine.AI.NavMeshPath: the status that CalculatePath fills in.
namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }
}
