/*
 * A draggable glass that fills under an open tap. The faucet calls AddLiquid on each physics step;
 * a new liquid type replaces the recorded liquid, and otherwise a single fill coroutine starts.
 * The coroutine grows the parent of the fill indicator until both its x and y scale reach
 * maxFillHeight, then stores the base in GlassSingleton and reveals the next button. The fill
 * stops when isPouring is false or when the glass leaves the tap's trigger. The scale already
 * reached is kept, so filling resumes from the same level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GlassForPouringController : MonoBehaviour
{
    [SerializeField] private GameObject nextButton;
    public bool isHeld = false; // Флаг, взят ли стакан
    public float FillSpeed = 0.1f; // Скорость заполнения
    private float maxFillHeight = 1f; // Максимальная высота заполнения
    public Transform LiquidFill; // Индикатор уровня жидкости.

    private string currentLiquidType = ""; // Тип текущей жидкости в стакане.
    private Color currentColor = Color.clear;

    /// <summary>
    /// Non-null only while a fill runs; AddLiquid and ReplaceLiquid check it, so at most one fill
    /// coroutine exists at a time.
    /// </summary>
    private Coroutine fillCoroutine; // Ссылка на корутину для остановки
    public bool isPouring ;
    private FaucetController faucetController;
    // Метод для вызова при попадании жидкости в стакан.
    public void AddLiquid(string liquidType, Color liquidColor)
    {
        if (currentLiquidType != liquidType)
        {
            ReplaceLiquid(liquidType, liquidColor);
        }
        else
        {
            // Once both scale axes are at maxFillHeight, no new fill starts and the base is only
            // recorded again.
            if (LiquidFill.parent.localScale.y >= maxFillHeight && LiquidFill.parent.localScale.x >= maxFillHeight)
            {
                Debug.Log("Стакан полон, но жидкость заменена!");
                GlassSingleton.Instance.SetBase(liquidType,currentColor);
                return;
            }
    
            if (fillCoroutine == null) // Запускаем корутину только если она еще не активна
            {
                fillCoroutine = StartCoroutine(FillLiquid());
            }
        }
    }

    private void ReplaceLiquid(string liquidType, Color liquidColor)
    {
        Debug.Log($"Жидкость {currentLiquidType} заменена на {liquidType}");
        currentLiquidType = liquidType;
        currentColor = liquidColor;
        // Only the colour changes; the scale already reached is kept, so switching liquid mid-fill
        // continues from the current level.
        LiquidFill.GetComponent<Renderer>().material.color = currentColor;
        GlassSingleton.Instance.SetBase(liquidType,currentColor);

        // Убедимся, что корутина запущена, чтобы продолжить наполнение с новой жидкостью
        if (fillCoroutine == null)
        {
            fillCoroutine = StartCoroutine(FillLiquid());
        }
    }

    /// <summary>
    /// Each frame adds FillSpeed*dt to y but only a fifth of that to x. With FillSpeed 0.1, one
    /// second adds 0.1 to y and 0.02 to x. The loop runs until both axes reach maxFillHeight, so
    /// the slower x axis usually decides when it ends.
    /// </summary>
    private IEnumerator FillLiquid()
    {
        while (LiquidFill.parent.localScale.y < maxFillHeight || LiquidFill.parent.localScale.x < maxFillHeight)
        {
            // Stopping from inside takes effect at the next yield, so the scale step below still
            // applies once.
            if (!isPouring)
            {
                StopFilling();
            }
            LiquidFill.parent.localScale += new Vector3(FillSpeed * Time.deltaTime / 5, FillSpeed * Time.deltaTime, 0);
            yield return null;
        }
        Debug.Log($"Стакан полностью наполнен: {currentLiquidType}");
        GlassSingleton.Instance.SetBase(currentLiquidType, currentColor);
        nextButton.SetActive(true);
        StopFilling();
    }

    private void StopFilling()
    {
        if (fillCoroutine != null)
        {
            StopCoroutine(fillCoroutine);
            fillCoroutine = null;
        }
    }
    private void Update()
    {
        // Release is polled every frame, so letting go of the left button anywhere on screen drops
        // the glass.
        if (isHeld)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0; // Устанавливаем Z координату для 2D

            transform.position = mousePosition;

            // Если кнопка отпущена, отпускаем стакан
            if (Input.GetMouseButtonUp(0))// Левая кнопка
            {
                
                isHeld = false;
                Debug.Log("Стакан отпущен");
            }
        }
    }

    // Вызывается при нажатии на стакан (взятие)
    private void OnMouseDown()
    {
        isHeld = true; // Стакан взят
        Debug.Log("Стакан поднят");
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        // TryGetComponent overwrites faucetController on every trigger entry, setting it to null
        // when the entering collider has no FaucetController.
        if (other.TryGetComponent(out faucetController))
        {
            Debug.Log("Стакан вошел в зону крана");
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (faucetController != null && fillCoroutine != null) // Проверяем активность корутины
        {
            // isPouring is refreshed only while a fill coroutine exists, mirroring the tap's
            // current on state.
            isPouring = faucetController.IsOn;
            if (!isPouring)
            {
                StopFilling();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving the tap stops the fill, but faucetController is not cleared here.
        if (other.GetComponent<FaucetController>())
        {
            StopFilling();
            Debug.Log("Стакан вышел из зоны крана");
        }
    }
}
