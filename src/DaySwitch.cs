/*
 * Shows a day caption, then after fadeDelay seconds starts a fade and one second later loads the
 * next scene: the final monologue once the order index reaches 4, otherwise the order scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DaySwitch : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI info;
    [SerializeField] private float fadeDelay = 2f;
    [SerializeField] private FadingEffects effects;

    private void Start()
    {
        if (Order.Instance.orderIndex+1>4)
        {
            info.text = "Next Day...";
            Invoke("DelayFade",fadeDelay);
        }
        else
        {
            // Three orders make a day: indices 0 to 2 show Day:1 and index 3 shows Day:2.
            info.text = "Day:"+ ((Order.Instance.orderIndex/3)+1).ToString();
            Invoke("DelayFade",fadeDelay);
        }
    }

    private void DelayFade()
    {
        effects.Fade();
        Invoke("Switch",1);
    }

    private void Switch()
    {
        SceneManager.LoadSceneAsync(Order.Instance.orderIndex+1>4 ? "FinalMonologue" : "OrderScene");
    }
    
}
