/*
 * Shows the inventory panel together with one other panel chosen by the Open argument, attaching
 * each selected panel to the parent transform and subscribing it. Close unsubscribes and detaches
 * only the panels the last Open selected, so it must follow Open.
 */
using System.Linq;
using Acme.Gui.Controllers;
using UnityEngine;

namespace Survival.Windows
{
    /// <summary>
    /// Окно рюкзака: панель инвентаря и панель, названная при открытии.
    /// </summary>
    public class BackpackManager : WindowManager
    {
        private readonly Transform _parent;
        private readonly IBackpack[] _panels;
        private IBackpack[] _opened;

        public BackpackManager(Transform parent, params IBackpack[] panels)
        {
            _parent = parent;
            _panels = panels;
        }

        /// <summary>
        /// Открытие с идентификатором второй панели.
        /// </summary>
        public override void Open(object parameter)
        {
            // Passing "Inventory" or a Uid that matches no panel opens only the inventory panel.
            _opened = _panels.Where(panel => panel.Uid == "Inventory" || panel.Uid == (string)parameter).ToArray();
            foreach (var panel in _opened)
            {
                panel.Attach(_parent);
                panel.Listen();
            }
        }

        public override void Close()
        {
            foreach (var panel in _opened)
            {
                panel.Unlisten();
                panel.Detach();
            }
        }
    }
}
