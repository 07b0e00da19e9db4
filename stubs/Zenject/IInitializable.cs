// Заглушка Zenject: объект, которому нужна инициализация после создания.
namespace Zenject
{
    /// <summary>
    /// Инициализация.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
