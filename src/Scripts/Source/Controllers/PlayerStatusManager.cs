namespace Survival.Controllers
{
    /// <summary>
    /// Менеджер статуса игрока.
    /// </summary>
    public class PlayerStatusManager
    {
    }
}
