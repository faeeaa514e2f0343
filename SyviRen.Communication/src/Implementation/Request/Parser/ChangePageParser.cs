/*
 * Declares ChangePageParser as an internal IParser that can use the API model, translate-model and
 * proto namespaces.
 */
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Translate.Model;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class ChangePageParser : IParser
    {
    }
}
