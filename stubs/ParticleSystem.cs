// Stand-in for Unity's ParticleSystem: its start colour and whether it plays; nothing is emitted.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public MainModule main { get; } = new MainModule();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public sealed class MainModule
        {
            public MinMaxGradient startColor;
        }

        public struct MinMaxGradient
        {
            public Color color;
        }
    }
}
