/*
 * Declares KaraokeGetFilteredListInfoByIdParser as an internal IParser that can use proto and
 * translate-model types.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Translate.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class KaraokeGetFilteredListInfoByIdParser : IParser
    {
    }
}
