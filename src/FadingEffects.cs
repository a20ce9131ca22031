/*
 * Fades a CanvasGroup in or out over several frames with a coroutine; UnFade raises alpha from 0
 * to 1, and Fade lowers it from 1 to 0. Each first stops the coroutine held in currentCoroutine,
 * so two fades never fight over alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadingEffects : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    [SerializeField] private float fadingSpeed;
    private IEnumerator currentCoroutine;
    [SerializeField] private bool fadeWithStart;
    [SerializeField] private bool disableWhenFade;

    private void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
        }
        if (fadeWithStart)
        {
            Fade();
        }
        else
        {
            UnFade();
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so canvasGroup is null on the first enable and only later
    /// re-enables fade in.
    /// </summary>
    private void OnEnable()
    {
        if (canvasGroup != null)
        {
            if (currentCoroutine != null)
            {
                StopCoroutine(currentCoroutine);
            }
            UnFade();
        }
    }

    private IEnumerator UnFadeCoroutine()
    {
        while (canvasGroup.alpha < 0.9f)
        {
            // Each frame closes a fraction of the gap, so fadingSpeed must be above zero; at speed
            // 5 and 0.02 s frames alpha goes 0, 0.1, 0.19 and snaps to 1 once past 0.9.
            canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 1, Time.deltaTime * fadingSpeed);
            yield return null;
        }

        canvasGroup.alpha = 1;
    }
    public void UnFade()
    {
        canvasGroup.alpha = 0;
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
        }
        StartCoroutine(currentCoroutine = UnFadeCoroutine());
    }

    public void Fade()
    {
        canvasGroup.alpha = 1;
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
        }
        StartCoroutine(currentCoroutine = FadeCoroutine());
    }

    IEnumerator FadeCoroutine()
    {
        while (canvasGroup.alpha > 0.1f)
        {
            canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 0, Time.deltaTime * fadingSpeed);
            yield return null;
        }

        canvasGroup.alpha = 0;
        // With disableWhenFade set, a finished fade-out deactivates the object.
        gameObject.SetActive(!disableWhenFade);
    }
}
