/*
 * Toggles a tap by clicking, starting or stopping its particle stream and sound together. While
 * the tap is on, it passes its liquid type and colour on every physics step to any pouring glass
 * whose collider stays in the tap's trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaucetController : MonoBehaviour
{
    public string LiquidType; // Тип жидкости (например, "Water" или "Syrup", "Base").
    public ParticleSystem LiquidParticles; // Частицы для отображения потока жидкости.
    public bool IsOn = false; // Состояние крана.

    private AudioSource _audioSource;
    private Color LiquidColor;

    void Start()
    {
        // The colour comes from the particle system's start colour, so the glass tint matches the
        // visible stream.
        LiquidColor = LiquidParticles.main.startColor.color;
        _audioSource = LiquidParticles.GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        // Включение/выключение крана при нажатии.
        IsOn = !IsOn;
        if (IsOn)
        {
            LiquidParticles.Play();
            _audioSource.Play();
            Debug.Log($"Кран с {LiquidType} включен!");
        }
        else
        {
            LiquidParticles.Stop();
            _audioSource.Stop();
            Debug.Log($"Кран с {LiquidType} выключен!");
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (IsOn && other.TryGetComponent(out GlassForPouringController glass))
        {
            glass.AddLiquid(LiquidType, LiquidColor);
        }
    }
}
