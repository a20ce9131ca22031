/*
 * Runs the client dialogue for the character at Order.Instance.orderIndex. Start picks the
 * character and shows the first line, and each later ShowDialogue call shows the next line,
 * walking every dialogue set in order. After the last line, EndDialogue copies the character's
 * four order strings into Order, hides the dialogue window and shows the next button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OrderReceptionManager : MonoBehaviour
{
    [SerializeField] private CharacterData[] Characters;
    [SerializeField] private SpriteRenderer PortraitImage;
    [SerializeField] private TextMeshProUGUI NameText;
    [SerializeField] private TextMeshProUGUI DialogueText;
    [SerializeField] private GameObject dialogueWindow;
    [SerializeField] private Button NextButton;
    
    private CharacterData _currentCharacter;
    /// <summary>
    /// Position in the dialogue: which set, and which line of that set will show next.
    /// </summary>
    private int _currentDialogueSetIndex;
    private int _currentDialogueIndex;
    
    private void Start()
    {
        if (GlassSingleton.Instance != null)
        {
            Destroy(GlassSingleton.Instance.gameObject);
        }
        
        // An orderIndex past the array end means every character has been served, so nothing is
        // shown; this also keeps GenerateCharacter from indexing out of range.
        if (Order.Instance.orderIndex >= Characters.Length)
        {
            Debug.LogWarning("Все персонажи уже обработаны.");
            return;
        }

        GenerateCharacter();
        ShowDialogue();
    }
    
    public void GenerateCharacter()
    {
        _currentCharacter = Characters[Order.Instance.orderIndex];
        if (_currentCharacter == null)
        {
            Debug.LogError("Персонаж не найден. Проверьте настройки в инспекторе.");
            return;
        }
        if (PortraitImage != null)
        {
            PortraitImage.sprite = _currentCharacter.Portrait;
        }
        if (NameText != null)
        {
            NameText.text = _currentCharacter.CharacterName;
        }
        _currentDialogueSetIndex = 0;
        _currentDialogueIndex = 0;
    }
    
    public void ShowDialogue()
    {
        if (_currentCharacter.DialogueSets == null || _currentDialogueSetIndex >= _currentCharacter.DialogueSets.Count)
        {
            Debug.LogWarning("Нечего показывать. Завершаем диалог.");
            EndDialogue();
            return;
        }

        DialogueSet currentSet = _currentCharacter.DialogueSets[_currentDialogueSetIndex];
        if (_currentDialogueIndex < currentSet.Lines.Length)
        {
            if (DialogueText != null)
            {
                // The name field shows the set's name, replacing the character name set in
                // GenerateCharacter.
                NameText.text = currentSet.SetName;
                DialogueText.text = currentSet.Lines[_currentDialogueIndex];
            }
            _currentDialogueIndex++;
        }
        else
        {
            // A finished set moves to the next one and recurses to show its first line, so sets
            // with no lines are skipped. For example, with sets of 2 and 1 lines, calls one and
            // two show set 0, call three shows set 1, and call four ends the dialogue.
            _currentDialogueSetIndex++;
            _currentDialogueIndex = 0;

            if (_currentDialogueSetIndex < _currentCharacter.DialogueSets.Count)
            {
                ShowDialogue();
            }
            else
            {
                EndDialogue();
            }
        }
    }
    
    private void EndDialogue()
    {
        if (_currentCharacter == null)
        {
            Debug.LogError("Текущий персонаж не задан.");
            return;
        }
        Order.Instance.SetOrder(_currentCharacter.Bubble, _currentCharacter.Base, _currentCharacter.Extra, _currentCharacter.Topping);
        Debug.Log("Заказ сохранен: " + Order.Instance.Bubble + ", " 
                  + Order.Instance.Base + ", " + Order.Instance.Extra + ", " + Order.Instance.Topping);
        if (dialogueWindow != null)
        {
            dialogueWindow.SetActive(false);
        }
        if (NextButton != null)
        {
            NextButton.gameObject.SetActive(true);
        }
        Order.Instance.characterData = _currentCharacter;
    }
}
