/*
 * A topping becomes cut the first time the knife's collider enters it, provided a name has been
 * set. Cutting tints it red, records it in GlassSingleton and shows the next button.
 */
using UnityEngine;

public class ToppingController : MonoBehaviour
{
    [SerializeField] private GameObject nextButton; 
    public Color currentColor = Color.white;
    public string name = "";
    public bool isCut = false;

    public void CutIngredient()
    {
        // isCut blocks repeat cuts until IngredientBank resets it.
        if (!isCut && name != "")
        {
            isCut = true;
            nextButton.SetActive(true);
            GetComponent<SpriteRenderer>().color = Color.red; 
            GlassSingleton.Instance.SetTopping(name,currentColor);
            Debug.Log($"{gameObject.name} is now cut.");
        }
    }

    public bool IsCut() => isCut;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<KnifeController>() != null)
        {
            CutIngredient();
            Debug.Log($"Ingredient {name} cut.");
        }
    }
}
