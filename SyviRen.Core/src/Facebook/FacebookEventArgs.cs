using System;

namespace SyviRen.Core.Facebook
{
    // Summary:
    ///   Used to retrieving events subscribed to the LogOn events.
    public class LogOnFailEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the reason a login attempt failed.
        /// </summary>
        public LogOnFailEventArgs(LogOnFailType failType)
        {
            FailType = failType;
        }

        /// <summary>
        /// Return the fail type from the failed login try
        /// </summary>
        public LogOnFailType FailType { get; }
    }

    // Summary:
    ///   Used to retrieving events subscribed to the LogOn events.
    public class LogOnEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the token from a successful login; the token is stored as passed, with no check.
        /// </summary>
        public LogOnEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
