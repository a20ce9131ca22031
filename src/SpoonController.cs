using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Spoon that follows the mouse after a click and is put back with the right mouse button.
/// </summary>
public class SpoonController : MonoBehaviour
{
    public bool isHeld = false; // Флаг, взята ли ложка
    private Vector3 startPosition; // Начальная позиция ложки
    public IngredientData CurrentIngredient; // Ингредиент в ложке
    public SpriteRenderer IngredientIcon; // Спрайт иконки ингредиента
    private Collider2D collider2D;
    private Color _currentIngredientColor = Color.white;
    // Вызывается при старте
    private void Start()
    {
        // The spoon's own collider is turned off while held, so clicks pass through to the
        // containers and the pot under it.
        collider2D = GetComponent<Collider2D>();
        startPosition = transform.localPosition; // Запоминаем начальную позицию
    }

    private void Update()
    {
        // Если ложка взята, двигаем её за мышью
        if (isHeld)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0; // Устанавливаем Z координату для 2D

            transform.position = mousePosition;

            // Если нажата правая кнопка, отпускаем ложку
            if (Input.GetMouseButtonDown(1))
            {
                isHeld = false;
                collider2D.enabled = true;
                transform.localPosition = startPosition; // Возвращаем ложку в начальную позицию
                Debug.Log("Ложка отпущена");
            }
        }
    }

    // Возвращает текущий цвет ингредиента
    public Color GetColor() => _currentIngredientColor;

    // Вызывается при нажатии на ложку (взятие)
    private void OnMouseDown()
    {
        isHeld = true; // Ложка взята
        collider2D.enabled = false; // Отключаем коллайдер
        Debug.Log("Ложка взята");
    }

    // Установить ингредиент в ложке
    public void SetIngredient(IngredientData ingredient, Color ingredientColor)
    {
        CurrentIngredient = ingredient;
        _currentIngredientColor = ingredientColor;
        IngredientIcon.gameObject.SetActive(true);
        IngredientIcon.GetComponent<SpriteRenderer>().sprite = ingredient.Icon;
    }

    // Очистить ингредиент в ложке
    public void ClearIngredient()
    {
        CurrentIngredient = null;
        IngredientIcon.gameObject.SetActive(false);
    }
}
