using Survival.Models;
using Survival.Views.PrimitiveView.Models;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Signals
{
    /// <summary>
    /// Игрок вошёл в воду или вышел из неё.
    /// </summary>
    public class Swimming : Signal<bool>
    {
    }

    /// <summary>
    /// Скрытие пояса в HUD.
    /// </summary>
    public class HideBeltBar : Signal<bool>
    {
    }

    /// <summary>
    /// Смена состояния экрана.
    /// </summary>
    public class ScreenStateChange : Signal<ScreenState>
    {
    }

    /// <summary>
    /// Получен специальный предмет.
    /// </summary>
    public class AddSpecialItem : Signal<string>
    {
    }

    /// <summary>
    /// Специальный предмет убран.
    /// </summary>
    public class RemoveSpecialItem : Signal<string>
    {
    }

    /// <summary>
    /// Показ полученного предмета на экране.
    /// </summary>
    public class ScreenMessage : Signal<ItemAdd>
    {
    }

    /// <summary>
    /// Урон: тип и величина.
    /// </summary>
    public class Damage : Signal<string, int>
    {
    }

    /// <summary>
    /// Урон с позицией источника.
    /// </summary>
    public class DamageWithPosition : Signal<string, int, Vector3>
    {
    }

    /// <summary>
    /// Употреблён предмет.
    /// </summary>
    public class Consume : Signal<Item>
    {
    }

    /// <summary>
    /// Сообщение о событии.
    /// </summary>
    public class EventMessage : Signal<string, EventMessageType>
    {
    }

    /// <summary>
    /// Пауза игры.
    /// </summary>
    public class Pause : Signal<bool>
    {
    }
}
