// Stand-in for Unity's UnityEngine.MeshCollider.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
    }
}
