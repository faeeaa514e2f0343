/*
 * Input to KmaCommunicator.SendRequest: the posted body, the URI endpoint and query, and the
 * message logged on failure.
 */
namespace SyviRen.Communication.Implementation.Service
{
    public struct KmaRequestData
    {
        public string Body { get; set; }

        public string EndPoint { get; set; }

        public string HttpErrorMessage { get; set; }

        public string Query { get; set; }
    }
}
