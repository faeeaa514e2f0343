/*
 * Declares DeleteProfileVideoPlaylistTuneHistoryParser as an internal IParser.
 */
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class DeleteProfileVideoPlaylistTuneHistoryParser : IParser
    {
        /// <summary>
        /// One empty model, built once and shared by every instance of the parser.
        /// </summary>
        private static readonly DataModel EMPTY_MODEL = new DataModel();
    }
}
