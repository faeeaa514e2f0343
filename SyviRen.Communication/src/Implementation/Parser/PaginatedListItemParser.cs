/*
 * Turns one proto paginated list item into a PaginatedListItem, choosing the payload by the item's
 * type. A history item is parsed first, and its event type decides whether the payload is an
 * artist or a karaoke song; artist and karaoke items are parsed directly. Track items and unknown
 * types return null, and unknown types also log an error on the communication channel.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using Cyrodor.UI.Core.API.Logging;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class PaginatedListItemParser
	{
		public virtual PaginatedListItem Parse(GPaginatedListItem proto)
		{
			var paginatedListItem = new PaginatedListItem ();

			DataModel data;
			API.Model.HistoryItem history = null;

			var type = proto.type;

			switch (type) {
			case com.cyrodor.galaxie.api.proto.GPaginatedListItem.Type.Enum.HISTORY_ITEM:
				history = new HistoryItem ().Parse (proto.history_item);
				switch (history.Type) {
				case API.Model.HistoryItem.EventType.TuneArtist:
					data = new Artist ().Parse (proto.artist);
					break;
				case API.Model.HistoryItem.EventType.PlayKaraoke:
					data = new KaraokeSongParser ().Parse (proto.karaoke);
					break;
				// Any other history event type throws ArgumentOutOfRangeException instead of
				// returning null, which aborts the caller's whole list parse.
				default:
					throw new ArgumentOutOfRangeException ();
				}
				break;
			case com.cyrodor.galaxie.api.proto.GPaginatedListItem.Type.Enum.ARTIST:
				data = new Artist ().Parse (proto.artist);
				break;
			case com.cyrodor.galaxie.api.proto.GPaginatedListItem.Type.Enum.KARAOKE:
				data = new KaraokeSongParser ().Parse (proto.karaoke);
				break;

			// Track items are skipped.
			case GPaginatedListItem.Type.Enum.TRACK_ITEM:
				return null;
				
			default:
				Logs.Error ("Unknown GPaginatedListItem.Type: " + type, CommunicationConstants.LOGGING_CHANNEL);
				return null;

			}

			paginatedListItem.History = history;
			paginatedListItem.Data = data;

			return paginatedListItem;
		}
	}
}
