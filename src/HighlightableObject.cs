/*
 * Swaps to the highlighted sprite while the pointer is over the collider, and restores the sprite
 * captured at Start when it leaves.
 */
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
    private SpriteRenderer _spriteRenderer;
    private Sprite _originalSprite;
    
    [SerializeField]private Sprite highlightedObj;
    
    private void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _originalSprite = _spriteRenderer.sprite;
    }

    private void OnMouseEnter()
    {
        _spriteRenderer.sprite = highlightedObj;
    }

    private void OnMouseExit()
    {
        _spriteRenderer.sprite = _originalSprite;

    }
}
