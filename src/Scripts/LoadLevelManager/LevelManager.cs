/*
 * Wraps Unity scene loading by name, and the call goes straight to SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

namespace LoadLevelManager
{
    /// <summary>
    /// Загрузка сцен.
    /// </summary>
    public class LevelManager
    {
        public void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
        }
    }
}
