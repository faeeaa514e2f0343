using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using Cyrodor.Audio.Core.Media;

namespace Cyrodor.Audio.Core.Media
{
    /// <summary>
    /// Ошибка
    /// </summary>
    public class ErrorEvent
    {
        /// <summary>
        /// Текущий трек
        /// </summary>
        public PlayableItem Item { get; set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Тип ошибки
        /// </summary>
        public AudioErrorType Type { get; set; }

        /// <summary>
        /// Позиция трека, на которой мы сейчас находимся
        /// </summary>
        public TimeSpan CurrentPosition { get; set; }
    }
}
