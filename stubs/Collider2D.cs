// Stand-in for Unity's Collider2D: a box of the given size centred on the object, used by the
// player loop for triggers and the mouse.
namespace UnityEngine
{
    public sealed class Collider2D : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Holds(Vector3 point, Vector3 otherSize)
        {
            Vector3 centre = transform.position;
            return System.Math.Abs(point.x - centre.x) * 2 < size.x + otherSize.x
                && System.Math.Abs(point.y - centre.y) * 2 < size.y + otherSize.y;
        }
    }
}
