using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using System.ComponentModel;using System.Collections.Immutable;

namespace Cyrodor.Audio.Core.Media
{
    /// <summary>
    /// Плеер
    /// </summary>
    public interface IAudioPlayer : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Буфер плеера
        /// </summary>
        TimeSpan Buffer { get; }

        /// <summary>
        /// Текущая позиция плеера
        /// </summary>
        TimeSpan CurrentTime { get; }

        /// <summary>
        /// Длительность текущего трека
        /// </summary>
        TimeSpan CurrentDuration { get; }

        /// <summary>
        /// Буфферизация
        /// </summary>
        bool IsBuffering { get; }

        /// <summary>
        /// Очередь
        /// </summary>
        ImmutableList<PlayableItem> Queue { get; }

        /// <summary>
        /// Воспроизведения плейлиста по кругу
        /// </summary>
        bool LoopEnabled { get; set; }

        /// <summary>
        /// Громкость у плеера
        /// </summary>
        float Volume { get; set; }

        /// <summary>
        /// Системная Громкость
        /// </summary>
        float SystemVolume { get; }

        /// <summary>
        /// Конец мелодии
        /// </summary>
        event EventHandler<PlayableItem> Ended;

        /// <summary>
        /// Ошибка
        /// </summary>
        event EventHandler<ErrorEvent> Error;

        /// <summary>
        /// Добавить трек в конец очереди
        /// </summary>
        /// <param name="playableItem">Трек</param>
        void Add(PlayableItem playableItem);

        /// <summary>
        /// Плей
        /// </summary>
        void Play();

        /// <summary>
        /// Пауза
        /// </summary>
        void Pause();

        /// <summary>
        /// Стоп
        /// </summary>
        void Stop();

        /// <summary>
        /// Удалить все треки из плейлиста
        /// </summary>
        void ClearQueue();

        /// <summary>
        /// Переход на конкретную позицию
        /// </summary>
        /// <param name="seekPosition">Позиция</param>
        void SeekTo(TimeSpan seekPosition);

        /// <summary>
        /// Переход к следующему треку
        /// </summary>
        void Skip();

        /// <summary>
        /// Удалить трек из списка
        /// </summary>
        /// <param name="item">Удаляемый трек</param>
        /// <returns>Был ли трек удален</returns>
        bool Remove(PlayableItem item);
    }
}
