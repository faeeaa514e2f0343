/*
 * Answers every log navigation event response with a new empty DataModel, without reading the
 * stream.
 */
using System.IO;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class LogNavigationEvent : IParser
    {
        public DataModel Parse(Stream serializedProto)
        {
            return new DataModel();
        }
    }
}
