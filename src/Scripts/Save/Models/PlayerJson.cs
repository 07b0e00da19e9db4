namespace Save.Models
{
    /// <summary>
    /// Сохраняемые данные игрока.
    /// </summary>
    public class PlayerJson
    {
        public bool IsDoneTutorial;
        public int Dublon;
        public int Level;
    }
}
