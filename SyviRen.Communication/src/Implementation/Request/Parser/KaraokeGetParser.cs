/*
 * Declares KaraokeGetParser as an internal IParser that can use API model types.
 */
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class KaraokeGetParser : IParser
    {
    }
}
