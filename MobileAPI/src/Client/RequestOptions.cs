using System.Collections.Generic;

namespace MobileAPI.Client
{
    /// <summary>
    /// Headers and body of one request.
    /// </summary>
    public class RequestOptions
    {
        /// <summary>
        /// Request headers; "Content-Type" gives the type of the body.
        /// </summary>
        public Dictionary<string, string> HeaderParameters { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Object sent as the JSON body; null sends no body.
        /// </summary>
        public object Data { get; set; }
    }
}
