// Stand-in for Unity's UnityEngine.AI.NavMeshPathStatus.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete,
        PathPartial,
        PathInvalid
    }
}
