/*
 * Lists the context menu actions: song queue add and sing actions, party mix actions, and favorite
 * toggles. None comes first, so it is the default zero value.
 */
namespace SyviRen.UI.Core.Implementation
{
    public enum ContextMenuItemType
    {
        None,

        SongQueueAddNow,
        SongQueueAddNext,
        SongQueueAddLast,

        SongQueueSingNow,
        SongQueueSingNext,
        SongQueueSingLast,
        SongQueueRemove,

        PartyMixSingNow,
        PartyMixSingLast,
        PartyMixReplace,

        AddToFavorite,
        RemoveFromFavorite,
    }
}
