namespace Things.Enums
{
    /// <summary>
    /// Вид вещи.
    /// </summary>
    public enum ThingClass
    {
        Hat,
        Cape,
        Pants,
        Boots,
        Consumable,
        Food
    }
}
