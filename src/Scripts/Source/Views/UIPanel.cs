using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// Основа представления: привязка к родителю на экране.
    /// </summary>
    public abstract class UIPanel
    {
        /// <summary>
        /// Родитель или null, если панель не на экране.
        /// </summary>
        public Transform Parent { get; private set; }

        public void Attach(Transform parent)
        {
            Parent = parent;
        }

        public void Detach()
        {
            Parent = null;
        }
    }
}
