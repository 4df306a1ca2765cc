// Stand-in for Unity's UnityEngine.UI.Image: a UI element sized by its transform; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}
