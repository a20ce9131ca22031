/*
 * Holds the stove's on state; each toggle enables the burner sound and flame sprite exactly while
 * the stove is on, and the pot reads this state.
 */
using UnityEngine;

public class StoveController : MonoBehaviour
{
    public bool IsOn = false; // Состояние плиты
    [SerializeField] private AudioSource _audioSource;
    public SpriteRenderer FlameEffect; // Спрайт огня

    // Переключить состояние плиты
    public void ToggleStove()
    {
        IsOn = !IsOn;
        _audioSource.enabled = IsOn;
        FlameEffect.enabled = IsOn;
        Debug.Log($"Плита {(IsOn ? "включена" : "выключена")}");
    }
}
