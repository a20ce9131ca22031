/*
 * Clicking the glass makes the pot transfer into it, plays a sound if one is attached, then shows
 * the ingredient and recolors it.
 */
using UnityEngine;

public class GlassController : MonoBehaviour {
    public SetColorByType IngredientInGlass;
    [SerializeField] PotController pot;
    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        pot.TransferToGlass();
        // GetComponent returns null when the GameObject has no AudioSource.
        if (audioSource != null)
        {
            audioSource.Play();
        }
        IngredientInGlass.gameObject.SetActive(true);
        IngredientInGlass.SetNewColor();
    }
}
