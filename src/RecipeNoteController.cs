/*
 * Writes the current order's four parts into the note text when the scene starts; calling
 * FillRecipe again refreshes it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RecipeNoteController : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI recipe;

    private void Start()
    {
        FillRecipe();
    }

    public void FillRecipe()
    {
        recipe.text = "Bubbles: " + Order.Instance.Bubble + "\nBase: " + Order.Instance.Base + "\nExtra: " +
                      Order.Instance.Extra + "\nTopping: " + Order.Instance.Topping;
    }
}
