namespace Survival.Widgets
{
    /// <summary>
    /// Перетаскиваемый предмет под пальцем.
    /// </summary>
    public class UIDragItem
    {
    }
}
