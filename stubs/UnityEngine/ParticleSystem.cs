// Stand-in for the Unity engine, written for this build: a particle effect that keeps whether it plays.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startSize = 1;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
        }
    }
}
