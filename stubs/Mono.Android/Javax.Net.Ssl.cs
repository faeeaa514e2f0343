// Stand-in for the Android platform (Javax.Net.Ssl): the TLS handshake failure the Java stack reports, as an exception to catch; a TLS context whose engines the host's own TLS stack stands behind.
namespace Javax.Net.Ssl
{
    public class SSLHandshakeException : Java.Lang.Exception
    {
    }

    public class SSLContext : Java.Lang.Object
    {
        SSLContext(string protocol) { Protocol = protocol; }

        public string Protocol { get; }

        public static SSLContext GetInstance(string protocol) => new SSLContext(protocol);

        public void Init(object[] keyManagers, object[] trustManagers, object random) { }

        public SSLEngine CreateSSLEngine() => new SSLEngine();
    }

    public class SSLEngine : Java.Lang.Object
    {
    }
}
