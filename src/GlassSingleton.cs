/*
 * Holds the drink being assembled across scenes. A single persistent instance survives scene
 * loads, and each station writes its part through a setter that stores both a name and a colour.
 * Other scenes read these fields back to compare them with the order or to tint sprites.
 */
using UnityEngine;

public class GlassSingleton : MonoBehaviour
{
    /// <summary>
    /// Assigned by the first Awake to run; any later copy destroys its own GameObject, so only that
    /// first instance is kept.
    /// </summary>
    public static GlassSingleton Instance { get; private set; }

    // Переменные для хранения данных
    public string Bubble;
    public string Base;
    public string Extra;
    public string Topping;
    
    public Color BubbleColor;
    public Color BaseColor;
    public Color ExtraColor;
    public Color ToppingColor;
    private void Awake()
    {
        // Реализация Singleton
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject); // Сохраняем объект между сценами
    }

    // Методы для добавления элементов в стакан
    public void SetBubble(string bubble, Color bubbleColor)
    {
        Bubble = bubble;
        BubbleColor = bubbleColor;
        Debug.Log($"Добавлены шарики: {bubble}");
    }

    public void SetBase(string baseLiquid, Color baseLiquidColor)
    {
        Base = baseLiquid;
        BaseColor = baseLiquidColor;
        Debug.Log($"Установлена основа: {baseLiquid}");
    }

    public void SetExtra(string extra, Color extraColor)
    {
        Extra = extra;
        ExtraColor = extraColor;
        Debug.Log($"Добавлена добавка: {extra}");
    }

    public void SetTopping(string topping, Color toppingColor)
    {
        Topping = topping;
        ToppingColor = toppingColor;
        Debug.Log($"Установлен топпинг: {topping}");
    }

    // Метод для очистки данных
    public void ClearGlass()
    {
        // Only the names are cleared; the four colours keep their last values, so colour readers
        // still see the previous drink's tints.
        Bubble = null;
        Base = null;
        Extra = null;
        Topping = null;
        Debug.Log("Стакан очищен");
    }

    // Метод для получения информации о стакане
    public string GetContents()
    {
        // Four lines in the order Bubble, Base, Topping, Extra, each ending with a newline except
        // the last.
        return $"Bubble: {Bubble}\nBase: {Base}\nTopping: {Topping}\nExtra:{Extra}";
    }
}
