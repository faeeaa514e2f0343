/*
 * A disposable holder that hands out an HttpClient and offers ReplaceClient, which takes the old
 * client.
 */
using System;
using System.Net.Http;

namespace Cyrodor.UI.Core.API.Network
{
    public interface IHttpClientReusableHolder : IDisposable
    {
        HttpClient GetHttpClient();
        void ReplaceClient(HttpClient oldHttpClient);
    }
}
