namespace Cyrodor.Audio.Core.Media
{
    /// <summary>
    /// Тип элемента
    /// </summary>
    public enum PlayableItemType
    {
        /// <summary>
        /// Файл доступный по URL
        /// </summary>
        Url,

        /// <summary>
        /// Файл хранится локальнов файловой системе
        /// </summary>
        Local,

        /// <summary>
        /// Аудио файл; плеер принимает в очередь только такие элементы
        /// </summary>
        Audio
    }
}
