using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Translate;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.Implementation.Request.Translate.Model;
using SyviRen.Communication.Implementation.Request.Translate.Proto;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    /// <summary>
    /// Library get list response parser.
    /// </summary>
    internal class LibraryGetListParser : IParser

    {

    }
}
