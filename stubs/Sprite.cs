// Stand-in for Unity's Sprite: a blank placeholder that only has a name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
