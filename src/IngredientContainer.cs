using UnityEngine;

/// <summary>
/// Clicking the container loads its ingredient into the spoon, but only while the spoon is held. It
/// replaces whatever was there.
/// </summary>
public class IngredientContainer : MonoBehaviour
{
    public IngredientData Ingredient; // Связанный ингредиент
    public SpoonController spoonController; // Ссылка на управление ложкой
    public GameObject IngredientIconOnSpoon;
    [SerializeField] private Color ingredientColor = Color.white;

    private void OnMouseDown()
    {
        // Проверяем, есть ли ложка у игрока
        if (spoonController != null && spoonController.isHeld)
        {
            spoonController.SetIngredient(Ingredient, ingredientColor); // Передаем ингредиент в ложку
            IngredientIconOnSpoon.SetActive(true);
            // Ingredient must be assigned; its Icon is read here without a null check.
            IngredientIconOnSpoon.GetComponent<SpriteRenderer>().sprite = Ingredient.Icon;
            Debug.Log($"Ингредиент {Ingredient.IngredientName} взят или заменен в ложке");
        }
    }
}
