/*
 * Declares GetServerInfo as an internal IParser that can use proto types.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class GetServerInfo : IParser
    {
    }
}
