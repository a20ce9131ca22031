/*
 * The knife follows the mouse while pressed and otherwise returns to its start position every
 * frame. Toppings detect the dragged knife through their trigger.
 */
using UnityEngine;

public class KnifeController : MonoBehaviour
{

    private bool isCutting = false;
    private Vector3 _startPosition;

    void Start()
    {
        // Stores the world position, whereas other drag tools store their local position.
        _startPosition = transform.position;
    }

    void Update()
    {
        if (isCutting)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0;
            transform.position = mousePosition;
        }
        else
        {
            transform.position = _startPosition;
        }
        
    }

    void OnMouseDown()
    {
        isCutting = true;
        Debug.Log("Cutting started.");
    }

    void OnMouseUp()
    {
        isCutting = false;
        Debug.Log("Cutting stopped.");
    }
}
