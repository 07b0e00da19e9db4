// Заглушка библиотеки Acme.Advertising: виды рекламы и итог показа.
namespace Acme.Advertising.Enums
{
    /// <summary>
    /// Вид рекламы.
    /// </summary>
    public enum Advertise
    {
        Double
    }

    /// <summary>
    /// Итог показа рекламы.
    /// </summary>
    public enum AdvertiseResult
    {
        Finished,
        Skipped
    }
}
