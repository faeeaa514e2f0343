/*
 * Maps a context menu item type to the name of its icon image, and uses a separate icon set when
 * the app brand is SELLEZO. Both switches list the same cases in the same groups, so the two icon
 * sets stay parallel.
 */
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Popup
{
    public static class ResourceManager
    {
        /// <summary>
        /// Retrieve the icon image of the contextual menu based on the MenuItemType.
        /// </summary>
        /// <returns> The icon image, or null when the type has none</returns>
        public static string GetContextualMenuImage(ContextMenuItemType type)
        {
            // The brand is read on every call, so the result follows AppType.Brand at that moment.
            if (AppType.Brand == AppBrand.SELLEZO)
            {
                switch (type)
                {
                    case ContextMenuItemType.None:
                        return null;

                    // The Add and Sing variants for the same queue position share one icon, and
                    // the party mix items share it too.
                    case ContextMenuItemType.SongQueueAddNow:
                    case ContextMenuItemType.SongQueueSingNow:
                    case ContextMenuItemType.PartyMixSingNow:
                        return Images.ContextualIconsSingNowSk;

                    case ContextMenuItemType.SongQueueAddNext:
                    case ContextMenuItemType.SongQueueSingNext:
                        return Images.ContextualIconsSingNextSk;

                    case ContextMenuItemType.SongQueueAddLast:
                    case ContextMenuItemType.SongQueueSingLast:
                    case ContextMenuItemType.PartyMixSingLast:
                        return Images.ContextualIconsSingLastSk;

                    // Removing from the queue and removing from favorites share the delete icon.
                    case ContextMenuItemType.SongQueueRemove:
                    case ContextMenuItemType.RemoveFromFavorite:
                        return Images.ContextualIconsDeletePlaylistSk;

                    case ContextMenuItemType.PartyMixReplace:
                        return Images.ContextualIconsResetSk;

                    case ContextMenuItemType.AddToFavorite:
                        return Images.ContextualIconsAddToFavoritesSk;
                }
            }
            else
            {
                switch (type)
                {
                    case ContextMenuItemType.None:
                        return null;

                    case ContextMenuItemType.SongQueueAddNow:
                    case ContextMenuItemType.SongQueueSingNow:
                    case ContextMenuItemType.PartyMixSingNow:
                        return Images.ContextualIconsSingNow;

                    case ContextMenuItemType.SongQueueAddNext:
                    case ContextMenuItemType.SongQueueSingNext:
                        return Images.ContextualIconsSingNext;

                    case ContextMenuItemType.SongQueueAddLast:
                    case ContextMenuItemType.SongQueueSingLast:
                    case ContextMenuItemType.PartyMixSingLast:
                        return Images.ContextualIconsSingLast;

                    case ContextMenuItemType.SongQueueRemove:
                    case ContextMenuItemType.RemoveFromFavorite:
                        return Images.ContextualIconsDeletePlaylist;

                    case ContextMenuItemType.PartyMixReplace:
                        return Images.ContextualIconsReset;

                    case ContextMenuItemType.AddToFavorite:
                        return Images.ContextualIconsAddToFavorites;
                }
            }
            // None and any type not listed in either switch end here with null, so callers must
            // accept an item without an icon.
            return null;
        }
    }
}
