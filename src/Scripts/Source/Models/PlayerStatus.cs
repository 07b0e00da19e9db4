/*
 * Groups the three statuses that Game passes in: health, hunger and thirst. The references are
 * readonly, but each Status value stays mutable.
 */
namespace Survival.Models
{
    /// <summary>
    /// Показатели игрока.
    /// </summary>
    public class PlayerStatus
    {
        public readonly Status Health;
        public readonly Status Hunger;
        public readonly Status Thirst;

        public PlayerStatus(Status health, Status hunger, Status thirst)
        {
            Health = health;
            Hunger = hunger;
            Thirst = thirst;
        }
    }
}
