/*
 * Supplies the HTTP transport for the karaoke API, using clients from the shared factory. The
 * client setup is registered once in the constructor with a 30-second timeout and the base class
 * headers. Each call creates and disposes its own client. Plain requests return only the status
 * code, while the response-returning variant handles POST alone and catches its own errors.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SyviRen.Communication.API;
using SyviRen.Communication.API.PhoenixLogs;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.API.Service;
using Cyrodor.UI.Core.API.Network;

namespace SyviRen.Communication.Implementation.Service
{
		/// <summary>
		/// Default implementation Using Net Standard (for simple projects intented to be used directly form a
		/// .Net Core app).
		/// </summary>
		public class KmaCommunicatorNetStandard : KmaCommunicator
	{
		private readonly IHttpClientFactory httpClientFactory;

		public KmaCommunicatorNetStandard(IHttpClientFactory httpClientFactory, IPhoenixLogger phoenixLogger,
			IServerConfig serverConfig) : base(phoenixLogger, serverConfig)
		{
			this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));					
			httpClientFactory.SetupClient<KmaCommunicator>(new DefaultHttpClientSetup
			{
				Timeout = TimeSpan.FromSeconds(TIMEOUT_SEC),
				DefaultHeaders = Headers
			});
		}

		protected override async Task<HttpStatusCode> SendRequest(string url, string body)
		{
			using (var httpClient = httpClientFactory.CreateHttpClient<KmaCommunicator>())
			{
				// Exceptions here, such as a timeout or a null body rejected by StringContent,
				// propagate to the base SendRequest, which logs them and returns false.
				var httpContent = new StringContent(body, Encoding.UTF8, "application/json");
				var res = await httpClient.PostAsync(url, httpContent);
				return res.StatusCode;
			}
		}

		protected override async Task<HttpResponseMessage> SendRequestWithResponse(string url, Dictionary<string,string> data, HttpMethod method)
		{
			HttpResponseMessage message = null;
			// Any other method, and any exception below, leaves message null, so the caller
			// receives null rather than an exception.
			if (method == HttpMethod.Post)
			{
				using (var httpClient = httpClientFactory.CreateHttpClient<KmaCommunicator>())
				{
					try
					{
						// The dictionary becomes a flat JSON object with one string property per
						// entry.
						var serialized = JsonConvert.SerializeObject(data);
						var httpContent = new StringContent(serialized, Encoding.UTF8, "application/json");

						message = await httpClient.PostAsync(url, httpContent);
					}
					catch (Exception e)
					{
						this.PhoenixLogger.Log(new BasePhoenixError { Error = e.Message, StackTrace = e.StackTrace }); 
						Console.WriteLine(e.Message);
					}
				}
			}
			return message;
		}
	}
}
