/*
 * Tints a sprite at Start with the colour GlassSingleton stores for the chosen ingredient type, so
 * the finished drink shows the colours picked at each station.
 */
using UnityEngine;

public class SetColorByType : MonoBehaviour
{
    [SerializeField] private IngredientTypes type;
    [SerializeField] private SpriteRenderer _spriteRenderer;
    private void Start()
    {
        SetNewColor();
    }

    public void SetNewColor()
    {
        // A type other than these four cases leaves the sprite's colour unchanged.
        switch (type)
        {
            case IngredientTypes.Bubble : _spriteRenderer.color =  GlassSingleton.Instance.BubbleColor;
                break;
            case IngredientTypes.Base : _spriteRenderer.color =  GlassSingleton.Instance.BaseColor;
                break;
            case IngredientTypes.Topping : _spriteRenderer.color =  GlassSingleton.Instance.ToppingColor;
                break;
            case  IngredientTypes.Extra : _spriteRenderer.color =  GlassSingleton.Instance.ExtraColor;
                break;
        }
    }
}
