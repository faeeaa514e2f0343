using System;
using SyviRen.Communication.API.Model;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class LogOn : IParser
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
        public LogOn(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
        }

    }
}
