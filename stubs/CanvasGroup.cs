// Stand-in for Unity's CanvasGroup: only its alpha.
namespace UnityEngine
{
    public sealed class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
