/*
 * Handles the main menu buttons: Play fades in an overlay and loads the named scene one second
 * later, and Exit quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController: MonoBehaviour
{
    [SerializeField] private FadingEffects effects;
    [SerializeField] private string sceneName = null;
    
    public void Play()
    {
        if (sceneName != null)
        {
            effects.gameObject.SetActive(true);
            effects.UnFade();
            // The one-second delay lets the overlay fade in before the scene changes.
            Invoke(nameof(LoadScene), 1f);
        }
    }

    public void Exit()
    {
        Application.Quit();
    }

    private void LoadScene()
    {
        SceneManager.LoadScene(sceneName);
    }
}
