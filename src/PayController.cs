/*
 * Runs the payment scene. It reads the current character from the persistent Order, picks which
 * dialogue sets to use and shows one line per ShowDialogue call. When the lines run out or data is
 * missing, it scores the drink by comparing Order's four fields with GlassSingleton's. It then
 * clears the order, starts the till animation and sound and advances the order index.
 * SwitchWithFade afterwards fades out and, one second later, loads either the day switcher or the
 * next button's scene.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PayController : MonoBehaviour
{
    private CharacterData _currentCharacter;
    [SerializeField] private Animator casa;
    [SerializeField] private SpriteRenderer personImage;
    [SerializeField] private FadingEffects fade;
    
    [Header("Dialogue")]
    [SerializeField] private GameObject dialogueWindow;
    [SerializeField] private Sprite forTiefling;
    [SerializeField] private TextMeshProUGUI NameText;
    [SerializeField] private TextMeshProUGUI DialogueText;
    private List<DialogueSet> Sets;
    private int _currentDialogueSetIndex = 0;
    private int _currentDialogueIndex = 0;
    [SerializeField] private SceneSwitcher NextButton;



    private void Start()
    {
        // A surviving background music object is destroyed on entering this scene.
        if (StaticBackgroundMusic.instance != null)
        {
            Destroy(StaticBackgroundMusic.instance.gameObject);
        }
        // Проверяем, есть ли текущий персонаж
        if (Order.Instance == null)
        {
            Debug.LogError("Order.Instance не найден. Проверьте синглтон.");
            return;
        }

        SetScene();
    }

    private void SetScene()
    {
        // Используем текущий заказ
        _currentCharacter = Order.Instance.characterData;
        if (_currentCharacter == null)
        {
            Debug.LogError("Данные персонажа отсутствуют.");
            return;
        }
        // Positive sets are the default; only the character named VanHelsing uses its negative
        // sets.
        Sets = _currentCharacter.PositiveSets;
        if (_currentCharacter.CharacterName == "VanHelsing")
        {
            Sets = _currentCharacter.NegativeSets;
        }
        
        // Устанавливаем имя и портрет персонажа
        if (personImage != null)
        {
            if (_currentCharacter.CharacterName == "Tiefling")
            {
                personImage.sprite = forTiefling;
            }
            else
            {
                personImage.sprite = _currentCharacter.Portrait;
            }
        }

        // Активируем диалоговое окно
        if (dialogueWindow != null)
        {
            dialogueWindow.SetActive(true);
        }

        // Показываем первые строки диалога
        ShowDialogue();
    }


    /// <summary>
    /// Advances a two-level cursor: first the line within the current set, then the set. For
    /// example, with sets of 2 and 1 lines, three calls show every line and the fourth ends the
    /// dialogue.
    /// </summary>
    public void ShowDialogue()
    {
        // Проверяем корректность данных
        if (_currentCharacter == null || Sets == null)
        {
            Debug.LogWarning("Данные для диалога отсутствуют.");
            EndDialogue();
            return;
        }

        if (_currentDialogueSetIndex >= Sets.Count)
        {
            EndDialogue();
            return;
        }

        DialogueSet currentSet = Sets[_currentDialogueSetIndex];
        if (currentSet == null || currentSet.Lines == null)
        {
            Debug.LogError("Набор диалогов или строки отсутствуют.");
            EndDialogue();
            return;
        }

        if (_currentDialogueIndex < currentSet.Lines.Length)
        {
            // Обновляем текст и имя персонажа
            if (NameText != null)
            {
                NameText.text = currentSet.SetName;
            }

            if (DialogueText != null)
            {
                DialogueText.text = currentSet.Lines[_currentDialogueIndex];
            }

            _currentDialogueIndex++;
        }
        else
        {
            _currentDialogueSetIndex++;
            _currentDialogueIndex = 0;
            // The recursion skips sets with no lines until a line is found or the sets run out.
            ShowDialogue();
        }
    }



    private void EndDialogue()
    {
        if (_currentCharacter == null)
        {
            Debug.LogError("Текущий персонаж не задан.");
            return;
        }

        // Scoring must come before SetOrder, because CheckRecipe reads the order fields that
        // SetOrder overwrites with empty strings.
        if (CheckRecipe())
        {
            Order.Instance.completeCount++;
        }
        Order.Instance.SetOrder("","","","");
        
        if (dialogueWindow != null)
        {
            dialogueWindow.SetActive(false);
        }

        if (NextButton != null)
        {
            NextButton.gameObject.SetActive(true);
        }
        casa.enabled = true;
        casa.gameObject.GetComponent<AudioSource>().Play();
        // CallSwitch later tests this incremented index.
        Order.Instance.IncrementIndex();
        
        
        
        
    }

    public void SwitchWithFade()
    {
        fade.gameObject.SetActive(true);
        fade.UnFade();
        // Without a next button the fade still runs, but no scene switch is scheduled.
        if (NextButton != null)
        {
            Invoke("CallSwitch",1);
        }
    }

    private void CallSwitch()
    {
        // EndDialogue has already incremented the index, so indices 3, 6 and so on route to the
        // day switcher; other values use the next button's configured scene.
        if (Order.Instance.orderIndex%3==0)
        {
            SceneManager.LoadSceneAsync("DaySwitcher");
        }
        else
        {
            NextButton.Switch();
            
        }
    }

    private bool CheckRecipe()
    {
        // String == is ordinal and case-sensitive, and null is not equal to an empty string, so
        // every part must match exactly.
        return (Order.Instance.Bubble == GlassSingleton.Instance.Bubble 
                && Order.Instance.Base == GlassSingleton.Instance.Base 
                && Order.Instance.Extra == GlassSingleton.Instance.Extra
                && Order.Instance.Topping == GlassSingleton.Instance.Topping);
    }
    
}
