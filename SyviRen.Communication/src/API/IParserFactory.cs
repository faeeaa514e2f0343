using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Parser;
using System;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Factory interface for managing IParser objects.
    /// </summary>
    internal interface IParserFactory
    {
        /// <summary>
        /// Registers a BaseRequest to IParser assocation.
        /// </summary>
        /// <typeparam name="TRequest">The request type.</typeparam>
        /// <typeparam name="TParser">The parser type.</typeparam>
        void RegisterParser<TRequest, TParser>()
            where TRequest : BaseRequest
            where TParser : class, IParser;

        /// <summary>
        /// Creates a parser based on the request type.
        /// </summary>
        /// <returns>The parser.</returns>
        /// <param name="requestType">Request type.</param>
        IParser CreateParser(Type requestType);
    }
}
