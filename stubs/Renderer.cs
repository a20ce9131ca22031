// Stand-in for Unity's Renderer: nothing is drawn, the state is kept.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public Material material { get; } = new Material();
    }
}
