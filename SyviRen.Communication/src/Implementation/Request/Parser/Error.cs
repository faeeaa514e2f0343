using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    /// <summary>
    /// Error parser.
    /// </summary>
    internal class Error : IErrorParser, IParser
    {
    }
}
