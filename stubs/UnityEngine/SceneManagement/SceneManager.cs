// Заглушка движка Unity: загрузка сцен запоминает имя последней сцены.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Загрузка сцен.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>
        /// Последняя загруженная сцена.
        /// </summary>
        public static string LoadedScene { get; private set; }

        public static void LoadScene(string name)
        {
            LoadedScene = name;
        }
    }
}
