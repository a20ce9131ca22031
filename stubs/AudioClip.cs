// Stand-in for Unity's AudioClip: a blank placeholder that only has a name.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
