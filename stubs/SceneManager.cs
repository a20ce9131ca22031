// Stand-in for Unity's SceneManager: a scene loads at the start of the next frame (Engine.Step).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
