namespace Cyrodor.Audio.Core.LogChannel
{
    /// <summary>
    /// Слушать канал для получения аудио сообщений
    /// </summary>
    public static class AudioChannel 
	{
		/// <summary>
		/// Канал для аудио сообщений
		/// </summary>
		public const string AUDIO_CHANNEL = "galaxie_player";

    }
}
