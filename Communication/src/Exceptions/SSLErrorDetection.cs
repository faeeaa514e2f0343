/*
 * Reports whether an exception is an SSL or TLS failure, using .NET's AuthenticationException or
 * Android's SSLHandshakeException; inner exceptions are not examined.
 */
using System;
using System.Security.Authentication;

using Javax.Net.Ssl;

namespace Communication.Exceptions
{
    public static class SSLErrorDetection
    {
        public static bool IsSSLError(Exception exception)
        {
            return exception is AuthenticationException
                   || exception is SSLHandshakeException
                ;
        }
    }
}
