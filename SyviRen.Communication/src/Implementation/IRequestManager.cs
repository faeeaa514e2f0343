using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request;
using Cyrodor.UI.Core.API.Utils;
using System;

namespace SyviRen.Communication.Implementation
{
    /// <summary>
    /// Interface for managing http web requests.
    /// </summary>
    internal interface IRequestManager
    {
        /// <summary>
        /// Occurs when on session log off.
        /// </summary>
        event EventHandler OnSessionLogOff;

        /// <summary>
        /// Cancels the parallel request.
        /// </summary>
        void CancelSequence(BaseRequest.SequentialType type);

        /// <summary>
        /// Queues the request.
        /// </summary>
        /// <returns>The promise of the data model.</returns>
        /// <param name="request">Request.</param>
        Promise<DataModel, Error> QueueRequest(BaseRequest request);

        /// <summary>
        /// Logs off the user session.
        /// </summary>
        void LogOffSession();
    }
}
