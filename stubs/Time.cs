// Stand-in for Unity's Time: the step of the frame the player loop is in.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
    }
}
