using System;
using Cyrodor.Audio.Core.Media;
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using System.ComponentModel;using System.Collections.Immutable;
using Cyrodor.Audio.Core.Media;

namespace Cyrodor.Audio.Core.Media
{
    /// <summary>
    /// Трек
    /// </summary>
    public class PlayableItem
    {
        #region Properties

        /// <summary>
        /// Идентификатор
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Ссылка на трек
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Задержка воспроизведения трека
        /// </summary>
        public TimeSpan Offset { get; set; }

        /// <summary>
        /// Тип трека
        /// </summary>
        public PlayableItemType PlayableItemType { get; set; }

        /// <summary>
        /// Формат файла
        /// </summary>
        public string FileExtension { get; set; }

        #endregion
    }
}
