/*
 * Declares the ContactUs response parser as an internal IParser.
 */
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class ContactUs : IParser
    {
        /// <summary>
        /// One empty model, built once and shared by every instance.
        /// </summary>
        private static readonly DataModel EMPTY_MODEL = new DataModel();
    }
}
