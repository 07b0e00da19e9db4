namespace Spreadsheets.Stepables
{
    /// <summary>
    /// Шаг каждый кадр, пока не на паузе.
    /// </summary>
    public interface IStepable
    {
        bool IsPaused { get; }

        void Step();
    }
}
