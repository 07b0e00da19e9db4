namespace Survival.Models
{
    /// <summary>
    /// Показатель игрока с максимумом и шагами предупреждений.
    /// </summary>
    public class Status
    {
        /// <summary>
        /// Пороги предупреждений по убыванию, доли максимума.
        /// </summary>
        private readonly float[] _alerts;

        public readonly string Uid;
        public readonly float Max;
        public float Value;

        /// <summary>
        /// Сколько предупреждений уже было.
        /// </summary>
        public int CurrentAlertStep;

        public Status(string uid, float max, params float[] alerts)
        {
            Uid = uid;
            Max = max;
            Value = max;
            _alerts = alerts;
        }

        public float Normalized()
        {
            return Value / Max;
        }

        /// <summary>
        /// Порог текущего шага; после последнего шага -1, ниже любого значения.
        /// </summary>
        public float CurrentAlertNormilized()
        {
            return CurrentAlertStep < _alerts.Length ? _alerts[CurrentAlertStep] : -1;
        }
    }
}
