using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using Cyrodor.UI.Core.API.Utils;
using System.Collections.Generic;

namespace SyviRen.Communication.API
{

    /// <summary>
    /// Sends usage events to the logging service. Navigation events and media play events travel as
    /// separate batches; each call resolves with no value or fails with an Error.
    /// </summary>
    public interface ILogQuery
    {
        /// <summary>
        /// Requests to retrieves KMA log events relative to a menu selection by a user.
        /// </summary>
        /// <returns>The empty promise.</returns>
        Promise<CyrodorVoid, Error> LogNavigationEvent(IEnumerable<LogItem> logItems);

        /// <summary>
        /// Requests to retrieves KMA log events relative to the play of a media.
        /// </summary>
        /// <returns>The empty promise.</returns>
        Promise<CyrodorVoid, Error> LogPlay(IEnumerable<LogPlayItem> logItems);
    }
}
