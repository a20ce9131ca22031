/*
 * Loads the configured scene asynchronously each time Switch is called, for example from a UI
 * button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    [SerializeField] private string sceneName = "MainMenuScene";
    
    public void Switch()
    {
        SceneManager.LoadSceneAsync(sceneName);
    }
}
