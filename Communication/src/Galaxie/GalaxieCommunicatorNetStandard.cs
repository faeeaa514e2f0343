/*
 * Sends protobuf requests to the Galaxie server over HTTP and turns the responses into DataModel
 * results. The constructor registers client settings under the GalaxieCommunicator type key:
 * server URL, a ten-second timeout and base headers. It then keeps a reusable holder for that key.
 * SendRequest builds a POST message, sends it and passes a successful response to ReceiveAnswer. A
 * failure while building, sending or parsing ends as one logged GalaxieRequestException that
 * carries an Error.
 */
namespace Communication.Galaxie
{
    using ErrorLogger;
    using ErrorLogger.ErrorLogs;
    using Exceptions;
    using Communication.Galaxie.Model;
    using Communication.Galaxie.Request.Parameters;
    using Cyrodor.UI.Core.API.Network;
    using Cyrodor.UI.Core.API.Threading;
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;

    public class GalaxieCommunicatorNetStandard : GalaxieCommunicator
    {
        private readonly IHttpClientReusableHolder httpClientHolder;

        public GalaxieCommunicatorNetStandard(IParserFactory parserFactory, IHttpClientFactory httpClientFactory, IServerConfig serverConfig, IUIThreadQueue uiThread) : base(parserFactory, serverConfig, uiThread, httpClientFactory)
        {
            InstanceHolder.Hold(httpClientFactory);

            var setup = new DefaultHttpClientSetup(ServerUrl)
            {
                Timeout = TimeSpan.FromSeconds(10),
                DefaultHeaders = this.Headers
            };

            httpClientFactory.SetupClient<GalaxieCommunicator>(setup);

            // Created after SetupClient for the same GalaxieCommunicator key. SendRequest takes
            // its HttpClient from this holder on each call.
            this.httpClientHolder = InstanceHolder.Hold(httpClientFactory.CreateReusableHolder<GalaxieCommunicator>());
        }

        protected override Task<DataModel> SendRequest(RequestData requestData)
        {
            // Each path inside returns the parsed model or reaches the log-and-throw at the end,
            // so on any failure the returned task faults with GalaxieRequestException.
            return Task.Run(async () =>
            {
                Error error;
                try
                {
                    HttpRequestMessage httpRequestMessage = this.CreateHttpRequestMessage(requestData);

                    HttpClient httpClient = this.httpClientHolder.GetHttpClient();

                    HttpResponseMessage response = await httpClient.SendAsync(httpRequestMessage);
                    // The using also disposes the response when ReceiveAnswer throws. That
                    // GalaxieRequestException is caught below and keeps its Error.
                    using (var httpResponse = response)
                    {
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            return ReceiveAnswer(requestData, httpResponse);
                        }

                        // For a 503 response the detail text is "HttpRequestFailed with Status
                        // 503", and the last argument is empty.
                        var logger = BuildLogError(requestData, LogErrorType.HttpRequestFailed, $"HttpRequestFailed with Status {(int)httpResponse.StatusCode}", "");
                        error = new Error {ErrorType = ErrorType.HttpRequestFailed, Message = logger.GetErrorDetailString(), LogErrorInfo = logger};
                    }
                }
                catch (GalaxieRequestException e)
                {
                    // Errors already built by CreateHttpRequestMessage or ReceiveAnswer pass
                    // through unchanged, so they are not wrapped twice.
                    error = e.Error;
                }
                catch (WebException e)
                {
                    LogErrorInfo logger = GalaxieCommunicator.BuildLogError(requestData, LogErrorType.HttpRequestFailed, "HttpRequestFailed WebException", e);

                    error = GalaxieCommunicator.CreateHttpRequestFailedError(logger);
                }
                catch (TaskCanceledException e)
                {
                    // Timeouts get their own HttpRequestTimeout log type but still go through
                    // CreateHttpRequestFailedError, like the WebException branch.
                    LogErrorInfo logger = GalaxieCommunicator.BuildLogError(requestData, LogErrorType.HttpRequestTimeout, "HttpRequestTimeout", e);

                    error = GalaxieCommunicator.CreateHttpRequestFailedError(logger);
                }
                catch (Exception e)
                {
                    LogErrorInfo logger = GalaxieCommunicator.BuildLogError(requestData, LogErrorType.HttpRequestFailed, "HttpRequestFailed", e);

                    error = GalaxieCommunicator.CreateHttpRequestFailedError(logger);
                }
                // Every failure path is logged once here before the Error travels to the caller
                // inside the exception.
                Cyrodor.UI.Core.API.Logging.Logs.Error(error.Message, "sk_communication");
                throw new GalaxieRequestException(error);
            }
                );
        }

        private HttpRequestMessage CreateHttpRequestMessage(RequestData requestData)
        {
            try
            {
                // The first catch rethrows a GalaxieRequestException from GetProtoBytes unchanged.
                // Any other failure while building becomes a CreateRequestFailed error.
                var content = new ByteArrayContent(GetProtoBytes(requestData));

                content.Headers.Add("Content-Type", "application/x-protobuf");
                content.Headers.Add("correlation-id", requestData.CorrelationId);

                // The path is relative, so the absolute address must come from the client
                // configuration. HttpClient rejects a relative Uri when no BaseAddress is set.
                var httpRequest = new HttpRequestMessage(HttpMethod.Post,
                    new Uri(requestData.Request.Path, UriKind.Relative))
                {
                    Content = content
                };

                return httpRequest;
            }
            catch (GalaxieRequestException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var logger = GalaxieCommunicator.BuildLogError(requestData, LogErrorType.CreateRequestFailed, "CreateRequestFailed",
                    ex);

                throw new GalaxieRequestException(GalaxieCommunicator.CreateHttpRequestFailedError(logger));
            }
        }

        private DataModel ReceiveAnswer(RequestData requestData, HttpResponseMessage httpResponse)
        {
            Error error;
            try
            {
                using (Stream receiveStream = httpResponse.Content.ReadAsStreamAsync().Result)
                {
                    // Only the first Protobuf-Class header value counts. A missing header gives
                    // null, which takes the normal parse branch.
                    string protoClass = httpResponse.Headers.TryGetValues("Protobuf-Class", out var list) ? list.First() : null;
                    if ("ErrorResponse".Equals(protoClass))
                    {
                        // The parsed Error is thrown below, after the try, so the catch here does
                        // not re-wrap it.
                        error = ParseError(requestData, receiveStream);
                    }
                    else
                    {
                        var parser = GetParser(requestData);

                        return parser.Parse(receiveStream);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from reading, choosing a parser or parsing becomes an UnknownError
                // whose detail holds the message, stack trace and inner exception.
                var logger = GalaxieCommunicator.BuildLogError(requestData, LogErrorType.ProtoParsingException, "ProtoParsingException", $"Exception : {e.Message} \nStackTrace : {e.StackTrace} \nInner Exception: {e.InnerException}");
                error = new Error {ErrorType = ErrorType.UnknownError, Message = logger.GetErrorDetailString(), LogErrorInfo = logger};
            }

            throw new GalaxieRequestException(error);
        }
    }
}
