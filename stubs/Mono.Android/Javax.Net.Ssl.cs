// Stand-in for the Android platform (Javax.Net.Ssl): the TLS failures the Java stack reports, as exceptions to catch.
namespace Javax.Net.Ssl
{
    public class SSLException : Java.Lang.Exception
    {
        public SSLException() { }
        public SSLException(string message) : base(message) { }
    }

    public class SSLHandshakeException : SSLException
    {
        public SSLHandshakeException() { }
        public SSLHandshakeException(string message) : base(message) { }
    }
}
