/*
 * Shows both dropdowns' selected indices in a text field on a button click.
 */
using TMPro;
using UnityEngine;

public class DropdownSample : MonoBehaviour 
{
	[SerializeField] private TextMeshProUGUI text = default;
	[SerializeField] private TMP_Dropdown dropdownWithoutPlaceholder = default;
	[SerializeField] private TMP_Dropdown dropdownWithPlaceholder = default;

	public void OnButtonClick() 
	{
		// Only the placeholder dropdown is checked: a value of -1 means no choice yet and shows
		// the error text.
		text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString() : "Error: Please make a selection";
	}
}
