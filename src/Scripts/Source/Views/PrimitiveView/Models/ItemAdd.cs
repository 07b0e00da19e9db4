/*
 * Immutable pair of icon and text for the popup about something received.
 */
using UnityEngine;

namespace Survival.Views.PrimitiveView.Models
{
    /// <summary>
    /// Всплывающее сообщение о полученном.
    /// </summary>
    public class ItemAdd
    {
        public readonly Sprite Icon;
        public readonly string Text;

        public ItemAdd(Sprite icon, string text)
        {
            Icon = icon;
            Text = text;
        }
    }
}
