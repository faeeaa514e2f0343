namespace Cyrodor.Audio.Core.Media
{
    /// <summary>
    /// Тип ошибки
    /// </summary>
    public enum AudioErrorType
    {
        /// <summary>
        ///Ошибка при загрузке файлов 
        /// </summary>
        LoadFailure,

        /// <summary>
        /// Отсутствуют данные для воспроизведения
        /// </summary>
        DataUnavailable,

        /// <summary>
        /// Error with no more specific category; sits alongside load failures and missing playback
        /// data.
        /// </summary>
        Critical,

        /// <summary>
        /// Сервер ответил кодом ошибки или формат источника не распознан
        /// </summary>
        Http404,

        /// <summary>
        /// Ошибка источника при декодировании
        /// </summary>
        Decoding,

        /// <summary>
        /// Ошибка чтения файла
        /// </summary>
        ReadingFile,
    }
}
