/*
 * Editor-created asset holding an ingredient's name, icon and type string.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewIngredient", menuName = "Game/Ingredient")]
public class IngredientData : ScriptableObject
{
    public string IngredientName;
    public Sprite Icon;
    public string Type;
}
