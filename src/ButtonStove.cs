/*
 * Clicking this object's collider turns the linked stove on or off.
 */
using UnityEngine;

public class ButtonStove : MonoBehaviour
{
    [SerializeField] private StoveController controller; // Ссылка на плиту

    private void OnMouseDown()
    {
        controller.ToggleStove();
    }
}
