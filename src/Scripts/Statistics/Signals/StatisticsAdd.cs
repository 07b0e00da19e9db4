using Zenject;

namespace Statistics.Signals
{
    /// <summary>
    /// Прибавка к статистике: имя и количество.
    /// </summary>
    public class StatisticsAdd : Signal<string, int>
    {
    }
}
