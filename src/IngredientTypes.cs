/// <summary>
/// The four parts of a drink, one per station.
/// </summary>
public enum IngredientTypes
{
    Bubble,
    Base,
    Topping,
    Extra
}
