using System;

namespace Cyrodor.UI.Core.API.Utils.Time
{
    /// <summary>
    /// Interface for system time provider.
    /// </summary>
    public interface ISystemTimeProvider
    {
        /// <summary>
        /// Returns the current DateTime.
        /// </summary>
        /// <returns>The current DateTime.</returns>
        DateTime Now();

        /// <summary>
        /// Returns the current UTC DateTime.
        /// </summary>
        /// <returns>The current UTC DateTime.</returns>
        DateTime UtcNow();
    }
}
