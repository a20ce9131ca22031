using UnityEngine;

// Объявление таблицы для хранения ингредиентов
public class Ingredient
{
    public string name;      // Название ингредиента
    public Sprite icon;      // Иконка ингредиента
    public Color color;      // Цвет ингредиента
}
