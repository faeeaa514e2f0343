/*
 * Creates plain HttpClient instances, or clients and reusable holders keyed by a type argument
 * that SetupClient also takes together with its settings.
 */
using System.Net.Http;

namespace Cyrodor.UI.Core.API.Network
{
    public interface IHttpClientFactory
    {
        HttpClient CreateHttpClient();

        HttpClient CreateHttpClient<T>();

        IHttpClientReusableHolder CreateReusableHolder<T>();

        void SetupClient<T>(DefaultHttpClientSetup setting);
    }
}
