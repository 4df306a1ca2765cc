// Stand-in for Unity's UnityEngine.MeshFilter: the mesh itself is not modelled.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
    }
}
