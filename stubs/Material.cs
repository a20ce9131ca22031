// Stand-in for Unity's Material: only its colour.
namespace UnityEngine
{
    public sealed class Material : Object
    {
        public Color color = Color.white;
    }
}
