// Заглушка движка Unity: Random.
namespace UnityEngine
{
    /// <summary>
    /// Случайные числа.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// Целое от min включительно до max исключительно.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }
}
