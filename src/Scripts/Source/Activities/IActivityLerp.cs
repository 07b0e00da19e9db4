namespace Survival.Activities
{
    /// <summary>
    /// Активность с удержанием кнопки.
    /// </summary>
    public interface IActivityLerp : IActivity
    {
        bool IsUse();

        /// <summary>
        /// Кнопка удерживается; возвращает набранную силу.
        /// </summary>
        float Press();

        void Release();

        void NotActual();
    }
}
