// Заглушка библиотеки Acme.Joys: джойстики игрока.
namespace Acme.Joys
{
    /// <summary>
    /// Ввод игрока.
    /// </summary>
    public class JoysPlayer
    {
    }
}
