using System;using System.Collections.Generic;using System.Text;

namespace Cyrodor.Audio.Core.Session
{
    /// <summary>
    /// Категории аудио сессии
    /// </summary>
    public enum AudioSessionCategory
    {
        /// <summary>
        /// Ambient
        /// </summary>
        Ambient,

        /// <summary>
        /// Solo ambient
        /// </summary>
        SoloAmbient,

        /// <summary>
        /// Playback
        /// </summary>
        Playback,

        /// <summary>
        /// Record
        /// </summary>
        Record,

        /// <summary>
        /// PlayAndRecord
        /// </summary>
        PlayAndRecord,

        /// <summary>
        /// AudioProcessing
        /// </summary>
        AudioProcessing,

        /// <summary>
        /// Maximize contetnt delivery using all available hardware
        /// </summary>
        MultiRoute,
    }

    /// <summary>
    /// Менеджер аудио сессии
    /// </summary>
    public interface IAudioSession
    {
        /// <summary>
        /// Активация аудио сессии
        /// </summary>
        /// <param name="isActive">true - активировать/ false - деактивировать</param>
        void ActivateSession(bool isActive);

        /// <summary>
        /// Настройка аудио сессии
        /// </summary>
        /// <param name="category">Категория аудио сессии</param>
        void SetupAudioSession(AudioSessionCategory category);
    }
}
