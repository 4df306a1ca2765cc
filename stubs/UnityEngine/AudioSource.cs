// Stand-in for Unity's UnityEngine.AudioSource: Play marks it playing; no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
