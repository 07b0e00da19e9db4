// Заглушка библиотеки Acme.Advertising: видео не показывает, сразу отвечает заданным итогом.
using System;
using Acme.Advertising.Enums;

namespace Acme.Advertising
{
    /// <summary>
    /// Видеореклама за награду.
    /// </summary>
    public class PaidAdvertise
    {
        /// <summary>
        /// Итог следующих показов.
        /// </summary>
        public AdvertiseResult Result = AdvertiseResult.Finished;

        public void Show(Advertise advertise, Action<AdvertiseResult> onComplete)
        {
            onComplete(Result);
        }
    }
}
