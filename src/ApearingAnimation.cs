using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the character in from transparent black, then brightens it to white, then shows the
/// dialogue panel.
/// </summary>
public class ApearingAnimation : MonoBehaviour
{
    [SerializeField] private float animationSpeed = 1f; // Скорость появления
    [SerializeField] private SpriteRenderer person; // SpriteRenderer персонажа
    [SerializeField] private float delayBeforeDialogue = 1f; // Задержка перед диалогом
    [SerializeField] private GameObject dialoguePanel; 
    private void Start()
    {
        dialoguePanel.SetActive(false);
        // Начальное состояние - полностью черный и прозрачный
        person.color = new Color(0, 0, 0, 0);
        StartCoroutine(AppearAnimation());
    }

    /// <summary>
    /// Each phase takes about 1/animationSpeed seconds. At speed 1 the whole fade takes about 2 s
    /// plus delayBeforeDialogue.
    /// </summary>
    private IEnumerator AppearAnimation()
    {
        // Проявление (увеличение альфа-канала)
        float alpha = 0;
        while (alpha < 1)
        {
            alpha += Time.deltaTime * animationSpeed;
            // The clamp caps the last overshooting frame at 1. For example, 0.98 + 0.05 gives 1.
            person.color = new Color(0, 0, 0, Mathf.Clamp01(alpha)); // Черный цвет с увеличением непрозрачности
            yield return null;
        }

        // Изменение цвета на светло-серый
        float colorValue = 0;
        while (colorValue < 1)
        {
            colorValue += Time.deltaTime * animationSpeed;
            Color grayColor = new Color(Mathf.Clamp01(colorValue), Mathf.Clamp01(colorValue), Mathf.Clamp01(colorValue), 1);
            person.color = grayColor;
            yield return null;
        }

        // Задержка перед запуском диалога
        yield return new WaitForSeconds(delayBeforeDialogue);

        dialoguePanel.SetActive(true); // Показ панели диалога
    }
}
