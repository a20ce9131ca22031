// Stand-in for Unity's Vector3.
namespace UnityEngine
{
    /// <summary>
    /// Equality here is exact per component, while Unity's == treats vectors within about 1e-5 of
    /// each other as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }
}
