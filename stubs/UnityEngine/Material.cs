// Stand-in for Unity's UnityEngine.Material: only its colour; nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color;

        public Material()
        {
        }

        public Material(Material source)
        {
            color = source.color;
        }
    }
}
