/*
 * Plays hover and click sounds through one AudioSource.
 */
using UnityEngine;

public class SFXButtonController : MonoBehaviour
{
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private AudioClip hover;
    [SerializeField] private AudioClip click;
    
    public void PlayHover()
    {
        if (_audioSource != null)
        {
            // Swapping the clip and calling Play restarts the source, so a new sound cuts off one
            // that is still playing.
            _audioSource.clip = hover;
            _audioSource.Play();
        }
    }
    
    public void PlayClick()
    {
        if (_audioSource != null)
        {
            _audioSource.clip = click;
            _audioSource.Play();
        }
    }
}
