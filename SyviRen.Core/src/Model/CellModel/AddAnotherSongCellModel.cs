/*
 * A list cell model for an "add another song" row that holds the queue limit and the current queue
 * count. Each setter raises a property change only when the value actually changes.
 */
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Model.CellModel
{
    public class AddAnotherSongCellModel : global::Cyrodor.UI.Core.API.List.Model.CellModel
    {
        int maxSongQueueSongs;
        int songQueueCount;

        /// <summary>
        /// Assignments are ignored, so the cell always reports itself as enabled.
        /// </summary>
        public override bool IsEnabled 
        { 
            get => true;
            set {} 
        }

        public int MaxSongQueueSongs 
        {
            get => maxSongQueueSongs;
            set
            {
                if (value == maxSongQueueSongs)
                {
                    return;
                }

                maxSongQueueSongs = value;
                OnPropertyChanged(nameof(MaxSongQueueSongs));
            }
        }

        public int SongQueueCount 
        {
            get => songQueueCount;
            set
            {
                if (value == songQueueCount)
                {
                    return;
                }

                songQueueCount = value;
                OnPropertyChanged(nameof(SongQueueCount));
            }
        }
    }
}
