// Stand-in for Unity's UnityEngine.Collider: no physics runs; the host sends the trigger and
// collision messages itself.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
