// Stand-in for Unity's Camera: here the screen and the world share one set of coordinates.
namespace UnityEngine
{
    public sealed class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
