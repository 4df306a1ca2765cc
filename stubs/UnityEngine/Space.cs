// Stand-in for Unity's UnityEngine.Space: the coordinate system of an offset or a move.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
