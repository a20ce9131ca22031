using UnityEngine;

/// <summary>
/// The background music plays on across scenes. The first instance wins, and any later duplicate is
/// destroyed on Awake.
/// </summary>
public class StaticBackgroundMusic : MonoBehaviour
{
    public static StaticBackgroundMusic instance;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject); // Музыка не прерывается при смене сцены
    }
}
