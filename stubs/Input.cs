// Stand-in for Unity's Input: the mouse that Engine.MoveMouse, Press and Release drive.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition => Engine.mouse;

        public static bool GetMouseButton(int button)
        {
            return Engine.held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Engine.down[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return Engine.up[button];
        }
    }
}
