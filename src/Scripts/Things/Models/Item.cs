namespace Things.Models
{
    /// <summary>
    /// Употребляемый предмет.
    /// </summary>
    public class Item
    {
        public readonly Effect OnConsume = new Effect();

        /// <summary>
        /// Сколько процентов сытости и жажды восполняет употребление.
        /// </summary>
        public class Effect
        {
            public int Hunger;
            public int Thirst;
        }
    }
}
