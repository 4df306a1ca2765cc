// Replacement for Movement of the unityutilities library, which no package registry serves: Hand
// only holds one in a field, so it has no members.
using UnityEngine;

namespace unityutilities
{
    public class Movement : MonoBehaviour
    {
    }
}
