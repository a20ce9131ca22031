// Stand-in for Unity's Animator: only whether it is enabled.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
    }
}
