/*
 * Shows the monologue lines one at a time, advancing on each ToNextLine call. On a good run,
 * reaching the line equal to changeLine starts a fade, and two seconds later the portrait sprite
 * changes and fades back. After the last line, a fade starts; after fadeDelay the Order object is
 * destroyed and either an ending scene or the day switcher loads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Monologue : MonoBehaviour
{
    public string[] DialogueLines;
    [SerializeField] private TextMeshProUGUI dialogueName; 
    [SerializeField] private TextMeshProUGUI dialogueText;
    [SerializeField] private FadingEffects fade;
    [SerializeField] private float fadeDelay = 1;
    [SerializeField] private bool isFinal;
    [SerializeField] private bool isGood = true;
    [SerializeField] private string changeLine = "";
    [SerializeField] private SpriteRenderer goldi;
    [SerializeField] private Sprite goldiSprite;
    
    private int _currentIndex;
    
    private int _index;

    private void Start()
    {
        dialogueName.text = "";
        ToNextLine();
    }

    public void ToNextLine()
    {
        if (isGood)
        {
            // The check runs before the line is displayed, so the fade begins together with that
            // line.
            if (_index < DialogueLines.Length && DialogueLines[_index] == changeLine)
            {
                fade.gameObject.SetActive(true);
                fade.UnFade();
                Invoke("ShowGoldi",2);
            }
        }
        // The call after the last line has been shown ends the monologue.
        if (_index >= DialogueLines.Length)
        {
            fade.gameObject.SetActive(true);
            fade.UnFade();
            Invoke("LoadScene",fadeDelay);
            return;
        }

        dialogueText.text = DialogueLines[_index];
        _index++;
        
    }

    private void LoadScene()
    {
        if (Order.Instance!=null)
        {
            Destroy(Order.Instance.gameObject);
        }
        SceneManager.LoadSceneAsync(isFinal ? KindOfEnd() : "DaySwitcher");
    }

    string KindOfEnd()
    {
        // Integer division: with 5 persons the threshold is 2 completed orders, and with 6 it is
        // 3.
        if (Order.Instance.completeCount >= (Order.Instance.countOfPersons / 2))
        {
            return "GoodEnd";
        }
        return "BadEnd";
    }

    private void ShowGoldi()
    {
        goldi.sprite =goldiSprite;
        fade.Fade();
    }
}
