/*
 * Clicking this bank places its sprite on the board and primes the topping with this bank's name
 * and colour.
 */
using Unity.Jobs;
using UnityEngine;

public class IngredientBank : MonoBehaviour
{
    [SerializeField] private Sprite ingredientSprite;
    [SerializeField] private SpriteRenderer ingredientOnBoard;
    [SerializeField] private ToppingController topping;
    [SerializeField] private string nameOfTopping;
    [SerializeField] private Color toppingColor;
    public void OnMouseDown()
    {
        ingredientOnBoard.sprite = ingredientSprite;
        topping.name = nameOfTopping;
        // White clears any tint left by a previous cut, and resetting isCut lets the knife cut
        // again.
        ingredientOnBoard.color = Color.white;
        topping.currentColor = toppingColor;
        topping.isCut = false;
    }
}
