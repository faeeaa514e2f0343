using SyviRen.Communication.API.Model;
using System.IO;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    /// <summary>
    /// Interface for protocol buffer parsers.
    /// </summary>
    internal interface IParser
    {
        /// <summary>
        /// Parse the specified serializedProto.
        /// </summary>
        /// <param name="serializedProto">Serialized proto.</param>
        /// <returns>The data model.</returns>
        DataModel Parse(Stream serializedProto);
    }
}
