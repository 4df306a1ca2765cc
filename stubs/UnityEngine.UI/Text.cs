// Stand-in for Unity's UnityEngine.UI.Text: the string it shows and whether it is shown.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
