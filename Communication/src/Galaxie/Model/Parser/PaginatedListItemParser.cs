/*
 * Converts one paginated-list entry into a PaginatedListItem whose Data is an artist or karaoke
 * song, with History set only for history entries. Library boundary markers and unknown types
 * return null after logging, and PaginatedListParser treats null as "no standard entry".
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;
    using Cyrodor.UI.Core.API.Logging;

    internal class PaginatedListItemParser
    {
        public virtual PaginatedListItem Parse(GPaginatedListItem proto)
        {
            var serverResponse = new PaginatedListItem();

            DataModel data;

            Model.HistoryItem history = null;

            // The entry's type tag decides which payload field is read; the other payload fields
            // are not inspected.
            switch (proto.type)
            {
                // A history entry parses the history record first, because its event type picks
                // between the artist and karaoke payloads.
                case GPaginatedListItem.Type.Enum.HISTORY_ITEM:
                    var historyItemParser = new HistoryItem();
                    history = historyItemParser.Parse(proto.history_item);
                    // Only TuneArtist and PlayKaraoke events are handled; any other event type
                    // throws ArgumentOutOfRangeException and aborts the whole list parse.
                    switch (history.Type)
                    {
                        case Model.HistoryItem.EventType.TuneArtist:
                            var artistParser = new Artist();
                            data = artistParser.Parse(proto.artist);
                            break;
                        case Model.HistoryItem.EventType.PlayKaraoke:
                            var karaokeSongParser = new KaraokeSongParser();
                            data = karaokeSongParser.Parse(proto.karaoke);
                            break;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }
                    break;
                case GPaginatedListItem.Type.Enum.ARTIST:
                    var artistItemParser = new Artist();
                    data = artistItemParser.Parse(proto.artist);
                    break;
                case GPaginatedListItem.Type.Enum.KARAOKE:
                    var karaokeSongItemParser = new KaraokeSongParser();
                    data = karaokeSongItemParser.Parse(proto.karaoke);
                    break;
                // Boundary markers carry no item here and are reported as null without logging.
                case GPaginatedListItem.Type.Enum.LIBRARY_BOUNDARY_MARKER:
                    return null;
                // Unknown types are logged under the sk_communication tag and skipped instead of
                // throwing.
                default:
                    Logs.Error("Unknown GPaginatedListItem.Type: " + proto.type, "sk_communication");
                    return null;
            }

            // History stays null for plain artist and karaoke entries.
            serverResponse.History = history;
            serverResponse.Data = data;

            return serverResponse;
        }
    }
}
