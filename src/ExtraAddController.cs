/*
 * Lets the player drag an extra ingredient onto the cup. While the mouse is held the object
 * follows it, and otherwise it snaps back to its start position every frame. Trigger callbacks
 * track whether a cup is currently overlapped. Releasing over the cup records the extra in the
 * shared glass data, shows its sprite in this extra's colour and reveals the next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraAddController : MonoBehaviour
{
    [SerializeField] private string nameOfExtra = "";
    [SerializeField] private SpriteRenderer extraPrefab;
    [SerializeField] private Color selfColor = Color.white;
    [SerializeField] private GameObject nextButton;
    
    /// <summary>
    /// Set only while overlapping a collider tagged Cup, and cleared when that collider exits.
    /// </summary>
    private GameObject cup;
    private bool isHeld = false;
    private Vector3 startPosition;

    private void Start()
    {
        // Local position is stored so the snap-back in Update stays relative to the parent.
        startPosition = transform.localPosition;
        extraPrefab.gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        isHeld = true;
    }

    private void OnMouseUp()
    {
        isHeld = false;
        // Dropping away from the cup records nothing, and Update simply returns the object home.
        if (cup != null)
        {
            SetObject();
        }
    }

    private void SetObject()
    {
        GlassSingleton.Instance.SetExtra(nameOfExtra,selfColor);
        extraPrefab.gameObject.SetActive(true);
        extraPrefab.color = selfColor;
        nextButton.SetActive(true);
    }

    private void Update()
    {
        if (isHeld)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0; // Устанавливаем Z координату для 2D

            transform.position = mousePosition;
        }
        else
        {
            transform.localPosition = startPosition;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Cup"))
        {
            cup = collision.gameObject;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Cup"))
        {
           cup = null;
        }
    }
}
