/*
 * Colors for the party mix contextual menu, its header and its song queue area. The queue state
 * has three text colors: default, full and attributed.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IPartyMixContextualMenuColors
    {
        Color Background { get; }
        Color HeaderBackground { get; }
        Color HeaderText { get; }
        Color SongQueueBackground { get; }
        Color SongQueueStateAttributedText { get; }
        Color SongQueueStateDefaultText { get; }
        Color SongQueueStateFullText { get; }
    }
}
