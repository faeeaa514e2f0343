/*
 * Reads the system clock on each call, as local time from Now and as UTC from UtcNow.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    using System;

    public class DefaultSystemTimeProvider : ISystemTimeProvider
    {
        public DateTime Now()
        {
            return DateTime.Now;
        }

        public DateTime UtcNow()
        {
            return DateTime.UtcNow;
        }
    }
}
