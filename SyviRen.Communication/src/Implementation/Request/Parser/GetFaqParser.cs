/*
 * Declares GetFaqParser as an internal IParser that can use proto types.
 */
using SyviRen.Communication.API.Model;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class GetFaqParser : IParser
    {
    }
}
