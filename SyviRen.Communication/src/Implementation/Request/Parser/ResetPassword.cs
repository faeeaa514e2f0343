/*
 * Declares ResetPassword as an internal IParser that can use API model types.
 */
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    /// <summary>
    /// ResetPassword response parser.
    /// </summary>
    internal class ResetPassword : IParser
    {
        /// <summary>
        /// One empty model, built once and shared by every instance.
        /// </summary>
        private static readonly DataModel EMPTY_MODEL = new DataModel();
    }
}
