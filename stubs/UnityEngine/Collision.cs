// Stand-in for Unity's UnityEngine.Collision: what the host hands to OnCollisionEnter.
namespace UnityEngine
{
    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }
}
