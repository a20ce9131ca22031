/*
 * Checks the glass and order records and the dropdown sample on their own, with objects made by
 * new GameObject and AddComponent and no scene loaded. Private fields are filled by name through
 * Engine.Set. The assembly attribute turns off parallel runs for the whole test assembly, since
 * both test classes' constructors reset the one static Engine.
 */
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RecordTests
{
    public RecordTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void GlassListsItsPartsAndClearsThemAndOrderClearsOnlyItsParts()
    {
        GlassSingleton glass = new GameObject("Glass").AddComponent<GlassSingleton>();
        glass.SetBubble("Tapioca", Color.white);
        glass.SetBase("Milk Tea", Color.white);
        glass.SetExtra("Cream", Color.white);
        glass.SetTopping("Lemon", Color.red);
        // GetContents gives Bubble, Base, Topping and Extra in that order, with no space after
        // "Extra:"; once cleared, each label is followed by nothing.
        Assert.Equal("Bubble: Tapioca\nBase: Milk Tea\nTopping: Lemon\nExtra:Cream", glass.GetContents());
        glass.ClearGlass();
        Assert.Equal("Bubble: \nBase: \nTopping: \nExtra:", glass.GetContents());

        Order order = new GameObject("Order").AddComponent<Order>();
        CharacterData client = ScriptableObject.CreateInstance<CharacterData>();
        order.SetClient(client);
        order.SetOrder("Tapioca", "Milk Tea", "Cream", "Lemon");
        order.IncrementIndex();
        // ClearOrder sets the four parts back to null but keeps the client and orderIndex (1 after
        // one IncrementIndex).
        order.ClearOrder();
        Assert.Null(order.Bubble ?? order.Base ?? order.Extra ?? order.Topping);
        Assert.Same(client, order.characterData);
        Assert.Equal(1, order.orderIndex);
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAsksForASelection()
    {
        GameObject sample = new GameObject("Sample");
        TextMeshProUGUI text = sample.AddComponent<TextMeshProUGUI>();
        TMP_Dropdown plain = new GameObject("Plain").AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = new GameObject("Placeholder").AddComponent<TMP_Dropdown>();
        DropdownSample dropdown = sample.AddComponent<DropdownSample>();
        Engine.Set(dropdown, "text", text);
        Engine.Set(dropdown, "dropdownWithoutPlaceholder", plain);
        Engine.Set(dropdown, "dropdownWithPlaceholder", withPlaceholder);
        // Values 2 and 1 show as "2 - 1", the plain dropdown's value first.
        plain.value = 2;
        withPlaceholder.value = 1;
        dropdown.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", text.text);
        // A value of -1 on the placeholder dropdown means nothing is selected, and the text turns
        // to the error.
        withPlaceholder.value = -1;
        dropdown.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
