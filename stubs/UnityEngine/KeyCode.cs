// Stand-in for Unity's UnityEngine.KeyCode: the keys that the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        R,
        LeftShift
    }
}
