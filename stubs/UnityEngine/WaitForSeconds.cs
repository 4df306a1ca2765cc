// Stand-in for Unity's UnityEngine.WaitForSeconds: a coroutine yielding it resumes that many
// seconds later.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
