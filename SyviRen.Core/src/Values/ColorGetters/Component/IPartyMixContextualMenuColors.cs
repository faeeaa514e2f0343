/*
 * Supplies party mix contextual menu colors: background, header and header text, song-queue
 * background, and default, attributed and full song-queue state text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IPartyMixContextualMenuColors
    {
        Color Background { get; }

        Color HeaderBackground { get;  }

        Color HeaderText { get;  }

        Color SongQueueBackground { get; }

        Color SongQueueStateAttributedText { get; }

        Color SongQueueStateDefaultText { get; }
        
        Color SongQueueStateFullText { get; }
    }
}
