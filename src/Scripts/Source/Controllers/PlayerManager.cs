using Save.Models;

namespace Survival.Controllers
{
    /// <summary>
    /// Управление игроком.
    /// </summary>
    public class PlayerManager
    {
        private readonly SaveGameManager _save;

        public PlayerManager(SaveGameManager save)
        {
            _save = save;
        }

        /// <summary>
        /// Данные игрока из сохранения.
        /// </summary>
        public PlayerJson GetPlayerJson()
        {
            return _save.GetPlayer();
        }
    }
}
