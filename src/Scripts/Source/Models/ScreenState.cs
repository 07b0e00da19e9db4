namespace Survival.Models
{
    /// <summary>
    /// Что открыто на экране.
    /// </summary>
    public enum ScreenState
    {
        None,
        Pause,
        Backpack,
        Crafting
    }
}
