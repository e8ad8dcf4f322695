// Stand-in for the Unity engine, written for this build: plays a clip; nothing is heard, isPlaying tells what was started.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }
}
