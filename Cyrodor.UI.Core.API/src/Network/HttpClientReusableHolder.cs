/*
 * Keeps one HttpClient for type T under a lock, created lazily through the factory so T's
 * configured defaults apply. A caller whose client has failed calls ReplaceClient. The next
 * GetHttpClient then builds a fresh client, while the old one is disposed later on the thread
 * queue.
 */
using Cyrodor.UI.Core.API.Threading;
using System;
using System.Net.Http;

namespace Cyrodor.UI.Core.API.Network
{
	public class HttpClientReusableHolder<T> : IHttpClientReusableHolder
	{
		private const int DISPOSE_DELAY_MS = 120000;
		private readonly IHttpClientFactory httpClientFactory;
		private readonly object lockObject = new object();
		private HttpClient httpClient;
		private IThreadQueue threadQueue;

		public HttpClientReusableHolder(IHttpClientFactory httpClientFactory, IThreadQueue threadQueue)
		{
			this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
			this.threadQueue = threadQueue ?? throw new ArgumentNullException(nameof(threadQueue));
		}

		public void Dispose()
		{
			lock(lockObject)
			{
				httpClient?.Dispose();
				httpClient = null;
			}

			threadQueue = null;
		}

		public HttpClient GetHttpClient()
		{
			lock (lockObject)
			{
				HttpClient client = httpClient;
				return client ?? (httpClient = httpClientFactory.CreateHttpClient<T>());
			}
		}

		public void ReplaceClient(HttpClient oldHttpClient)
		{
			lock (lockObject)
			{
				// Only the current client is dropped, so when several callers report the same
				// failed client, the first one swaps it and the later calls do nothing.
				if (oldHttpClient == httpClient)
				{
					httpClient = null;

					// 120000 ms, which is two minutes, gives requests still running on the old
					// client time to finish before it is disposed.
					threadQueue.PostDelayed(oldHttpClient.Dispose, DISPOSE_DELAY_MS);
				}
			}
		}
	}
}
