/*
 * Declares the marketing communication preferences IParser, which keeps a system time provider and
 * a user preference store passed in at construction. Both are required: a null for either makes
 * the constructor throw ArgumentNullException.
 */
using System;
using SyviRen.Communication.API.Model;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class SendMarketingCommunicationPreferences : IParser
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
        public SendMarketingCommunicationPreferences(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            // This check runs before the userPreference check, so when both are null the exception
            // names timeProvider.
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
        }

    }
}
