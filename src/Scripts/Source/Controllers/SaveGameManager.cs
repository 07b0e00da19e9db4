/*
 * Keeps one in-memory PlayerJson for the session, and every GetPlayer call returns that same
 * instance.
 */
using Save.Models;

namespace Survival.Controllers
{
    /// <summary>
    /// Сохранение игры.
    /// </summary>
    public class SaveGameManager
    {
        private readonly PlayerJson _player = new PlayerJson();

        public PlayerJson GetPlayer()
        {
            return _player;
        }
    }
}
