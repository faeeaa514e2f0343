using System.Collections.Generic;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie
{
    /// <summary>
    /// Sends navigation and play log events in bulk.
    /// </summary>
    public interface ILogQuery
    {
        /// <summary>
        ///     Sends a log event nagivation query.
        /// </summary>
        /// <param name="logItems">The IEnumerable of log event navigation entries</param>
        /// <returns>
        ///     A promise on the appropriate response object (VoidResponse), containing no additional information than an
        ///     eventual error encountered while doing things.
        /// </returns>
        Cyrodor.UI.Core.API.Utils.Promise<CyrodorVoid, Model.Error> LogNavigationEvent(
            IEnumerable<LogItem> logItems);

        /// <summary>
        ///     Sends a log event play query. 
        /// </summary>
        /// <param name="logItems">The IEnumerable of log event play entries</param>
        /// <returns>
        ///     A promise on the appropriate response object (VoidResponse), containing no additional information than an
        ///     eventual error encountered while doing things.
        /// </returns>
        Cyrodor.UI.Core.API.Utils.Promise<CyrodorVoid, Model.Error> LogPlay(
            IEnumerable<LogPlayItem> logItems);
    }
}
