// Stand-in for the Android platform (Javax.Net.Ssl): the TLS handshake failure the Java stack reports, as an exception to catch.
namespace Javax.Net.Ssl
{
    public class SSLHandshakeException : Java.Lang.Exception
    {
    }
}
