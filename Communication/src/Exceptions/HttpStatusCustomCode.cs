/*
 * Holds a nonstandard HTTP status, 495, that DefaultExceptionFactory gives SSL failures.
 */
namespace Communication.Exceptions
{
    public static class HttpStatusCustomCode
    {
        public const int SSLCertificateError = 495;
    }
}
