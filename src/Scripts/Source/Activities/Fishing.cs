namespace Survival.Activities
{
    /// <summary>
    /// Рыбалка.
    /// </summary>
    public class Fishing
    {
    }
}
