using System;

namespace Cyrodor.Audio.Core.Route
{
    /// <summary>
    /// Kinds of audio output route change reported by the detector.
    /// </summary>
    public enum RouteChangeType
    {
        /// <summary>
        /// Output route changed in a way that should usually pause playback.
        /// </summary>
        BecameNoisy,
    }

    /// <summary>
    /// Описывает механизм оповещения об изменении маршрута аудио.  
    /// </summary>
    public interface IRouteChangeDetector
    {
        /// <summary>
        /// Включает/выключает отслеживание изменения маршрута
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// обработчик событий изменения маршрута
        /// </summary>
        event Action<RouteChangeType> MediaRouteChanged;
    }
}
