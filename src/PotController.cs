/*
 * Runs the cooking pot. With the stove on, clicking the pot while holding a loaded spoon moves the
 * ingredient name into the pot, empties the spoon and shows a stir bar. Update fills the bar while
 * the left button is held over the pot. Reaching maxValue marks the ingredient stirred, destroys
 * the spoon and disables the pot's collider. TransferToGlass then records the ingredient as the
 * bubble in GlassSingleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotController : MonoBehaviour
{
    [SerializeField] private GameObject nextButton; 
    [SerializeField] private StoveController stoveController; // Ссылка на плиту
    [SerializeField] private SpoonController spoonController; // Ссылка на ложку
    public Slider stirProgressBar; // Прогресс-бар для перемешивания
    public float stirSpeed = 1f; // Скорость перемешивания
    public string CurrentIngredient; // Текущий ингредиент в котле
    public bool IsStirred = false; // Флаг перемешивания
    public bool mouseOnPot;
    [SerializeField] private AudioSource audioSource;
    private void OnMouseDown()
    {
        // Nothing is added while the stove is off, even if the spoon is loaded.
        if (stoveController.IsOn) // Проверяем, горит ли плита
        {
            // Проверяем, если ложка находится в игроке и есть ингредиент
            if (spoonController != null && spoonController.isHeld && spoonController.CurrentIngredient != null)
            {
                CurrentIngredient = spoonController.CurrentIngredient.IngredientName; // Передаем ингредиент в котел
                Debug.Log($"Ингредиент {CurrentIngredient} добавлен в котел");

                // Очищаем ложку после добавления ингредиента
                spoonController.ClearIngredient();

                // Сбрасываем прогресс-бар перемешивания
                stirProgressBar.value = 0;
                stirProgressBar.gameObject.SetActive(true);
                // Clearing IsStirred reopens the stir branch in Update for the new ingredient.
                IsStirred = false;
            }
        }
        else
        {
            Debug.Log("ВКЛЮЧИ ПЕЧЬ");
        }
    }

    private void Update()
    {
        // Если ингредиент добавлен и перемешивание разрешено
        if (!string.IsNullOrEmpty(CurrentIngredient) && stoveController.IsOn && IsStirred == false && spoonController.isHeld)
        {
            if (Input.GetMouseButton(0) && mouseOnPot)
            {
                // Увеличиваем прогресс-бар
                stirProgressBar.value += stirSpeed * Time.deltaTime;
                audioSource.enabled = true;
                
                if (stirProgressBar.value >= stirProgressBar.maxValue)
                {
                    IsStirred = true;
                    stirProgressBar.gameObject.SetActive(false);
                    // Destroying the spoon and disabling this collider end the pot's click and
                    // stir interaction once stirring completes.
                    Destroy(spoonController.gameObject);
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    Debug.Log($"Ингредиент {CurrentIngredient} перемешан!");
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                stirProgressBar.value = 0; // Сброс прогресса, если перемешивание прервано
            }
            else
            {
                audioSource.enabled = false;
            }
        }
        else
        {
            audioSource.enabled = false;
        }
    }

    private void OnMouseEnter()
    {
        mouseOnPot = true;
    }

    private void OnMouseExit()
    {
        mouseOnPot = false;
    }

    // Перенести ингредиент в стакан
    public void TransferToGlass()
    {
        if (IsStirred)
        {
            // The colour is the one from the spoon's last SetIngredient call, since
            // ClearIngredient does not reset it.
            GlassSingleton.Instance.SetBubble(CurrentIngredient,spoonController.GetColor());
            Debug.Log($"Ингредиент {CurrentIngredient} перенесен в стакан");

            // Очищаем состояние котла после переноса
            CurrentIngredient = null;
            IsStirred = false;
            nextButton.SetActive(true);
            stirProgressBar.value = 0;
        }
        else
        {
            Debug.Log("Ингредиент не перемешан, перенос невозможен");
        }
    }
}
