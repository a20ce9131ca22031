// Stand-in for Unity's Application: Quit stops the player loop.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.HasQuit = true;
        }
    }
}
