using System;
using SyviRen.Communication.API.Model;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    /// <summary>
    /// Parser for ApproveAgreements response.
    /// </summary>
    internal class ApproveAgreements : IParser
    {   
        /// <summary>
        /// System time provider.
        /// </summary>
        private readonly ISystemTimeProvider timeProvider;
        /// <summary>
        /// User preference.
        /// </summary>
        private readonly IUserPreference userPreference;

        /// <summary>
        /// Creates a new parser.
        /// </summary>
        /// <param name="userPreference">User preference</param>
        public ApproveAgreements(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            // Both dependencies are checked at construction, so a missing provider fails here
            // instead of later when a response is parsed.
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            // A null user preference throws ArgumentNullException with the parameter name, before
            // any field is assigned past this point.
            this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
        }

    }
}
