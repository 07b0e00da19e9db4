// Заглушка библиотеки Acme.Advertising: баннеры не показываются.
namespace Acme.Advertising
{
    /// <summary>
    /// Контроллер баннеров.
    /// </summary>
    public class BannerController
    {
    }
}
