/*
 * Contract for a log sender: Init takes the target URL, default headers and timeout, and SendLog
 * then posts a JSON payload.
 */
namespace Communication.ErrorLogger
{
    using System;
    using System.Threading.Tasks;
    using Cyrodor.UI.Core.API.Network;
    using System.Net.Http;
    using System.Collections.Immutable;
    public interface IPhoenixLoggerImplementor : IDisposable
    {
        void Init(string url, ImmutableDictionary<string, string> headers, int timeOutSeconds);
        System.Threading.Tasks.Task<bool> SendLog(string jsonLogs);

    }
}
