// Stand-in for Unity's UnityEngine.Serialization namespace, which src/ names in a using only.
using System;

namespace UnityEngine.Serialization
{
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
    }
}
