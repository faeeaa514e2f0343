using System;

namespace Cyrodor.Audio.Core.Session
{
    /// <summary>
    /// Класс, который описывает управление аудио фокусом
    /// </summary>
    public interface IAudioFocusManager : IDisposable
    {
        /// <summary>
        /// Запросить фокус 
        /// </summary>
        /// <returns>Выполнен ли запрос</returns>
        bool RequestFocus();

        /// <summary>
        /// Освободить фокус
        /// </summary>
        void ReleaseFocus();

        /// <summary>
        /// Обработчик событий потери фокуса
        /// </summary>
        event Action<AudioFocusState> AudioFocusChanged;
    }

    /// <summary>
    /// Состояния аудио фокуса
    /// </summary>
    public enum AudioFocusState
    {
        /// <summary>
        /// Вы получили фокус. Если вы до этого играли без фокуса, 
        /// то это хороший момент, чтобы перезапустить воспроизведение музыки 
        /// и другие аудио объекты, которые вы отключили, когда потеряли фокус
        /// </summary>
        Gain,

        /// <summary>
        /// Временно получаем звуковой фокус, но скоро нужно будет вернуть обратно
        /// </summary>
        GainTransient,

        /// <summary>
        /// Потеря фокуса на неопределенное время. Нужно полностью приостановить
        /// работу аудио. Вы не должны запускать воспроизведение снова, пока не получите
        /// звуковой фокус обратно
        /// </summary>
        Loss,

        /// <summary>
        /// Временно потеряли фокус, но ожидаем получения вновь. Нужно приостановить 
        /// работу аудио без очистки ресурсов, чтобы можно было так же быстро возобновить
        /// </summary>
        LossTransient,

        /// <summary>
        /// Временно потеряли фокуса, но в течение короткого промежутка времени можно не
        /// останавливаться
        /// </summary>
        LossTransientCanDuck
    }
}
