// Stand-in for Unity's Unity.Jobs namespace, which src/ names in a using only.
namespace Unity.Jobs
{
    public struct JobHandle
    {
    }
}
