/*
 * Sends protobuf-encoded requests by HTTP POST to a server whose address and default headers come
 * from the server config. Every kind of failure is turned into a GalaxieRequestException carrying
 * a Model.Error. The constructor registers its dependencies with an InstanceHolder, builds
 * immutable info headers and sets up a reusable HTTP client with a 10-second timeout, and Dispose
 * disposes that holder. SendAsync wraps a request in RequestData with a fresh correlation id.
 * SendRequest then serializes and posts it, and parses the reply either with a parser chosen by
 * request type or as a server error response.
 */
using Communication.ErrorLogger.ErrorLogs;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Parameters;
using Communication.Exceptions;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Communication.Galaxie.Request.Parser;
using Javax.Net.Ssl;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;

namespace Communication.Galaxie
{
    using static CommunicationConstants;

    /// <summary>
    /// Base class for communicator that wants to communicate with gallaxie (ctg tv api).
    /// </summary>
    public class GalaxieCommunicator : IGalaxieCommunicator, IDisposable
    {
        /// <summary>
        /// Used as the HTTP client timeout in PlatformInitHttp. An expired timeout surfaces as
        /// TaskCanceledException and ends up as ErrorType.HttpTimeout.
        /// </summary>
        protected const int TIMEOUT_SEC = 10;
        
        private const string HEADER_INFO_DEVICEMODEL = "info-device-model";
        private const string HEADER_INFO_OSVERSION = "info-os-version";
        private const string HEADER_INFO_PLATFORM = "info-platform";
        private const string HEADER_INFO_VERSION = "info-version";

        /// <summary>
        /// Hold returns its argument, so registration can wrap an assignment. The holder itself is
        /// disposed in Dispose(bool), and subclasses can register with it too.
        /// </summary>
        protected readonly InstanceHolder InstanceHolder = new InstanceHolder();
        
        /// <summary>
        /// Used only for ErrorResponse bodies; normal replies use the per-request-type parsers from
        /// parserFactory.
        /// </summary>
        private readonly Request.Parser.ErrorParser errorParser = new Request.Parser.ErrorParser();
        private readonly IParserFactory parserFactory;

        /// <summary>
        /// Makes Dispose(bool) act once, so repeated Dispose calls dispose the holder only the
        /// first time.
        /// </summary>
        private bool disposedValue;
        
        private IHttpClientReusableHolder httpClientHolder;

        /// <summary>
        /// Order matters here: Headers and ServerUrl must be set before PlatformInitHttp, because
        /// it copies both into the client setup.
        /// </summary>
        public GalaxieCommunicator(IParserFactory parserFactory, IServerConfig serverConfig, IUIThreadQueue uiThread, IHttpClientFactory httpClientFactory)
        {
            this.parserFactory = InstanceHolder.Hold(parserFactory);
            UiThread = InstanceHolder.Hold(uiThread);
            InstanceHolder.Hold(httpClientFactory);
            InstanceHolder.Hold(serverConfig);

            // Values that are null, empty or whitespace are left out. For example, a config with
            // only OsType set sends just the info-platform header.
            var headerDict = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(serverConfig.OsType))
                headerDict.Add(HEADER_INFO_PLATFORM, serverConfig.OsType);
            if (!string.IsNullOrWhiteSpace(serverConfig.ClientVersion))
                headerDict.Add(HEADER_INFO_VERSION, serverConfig.ClientVersion);
            if (!string.IsNullOrWhiteSpace(serverConfig.OsVersion))
                headerDict.Add(HEADER_INFO_OSVERSION, serverConfig.OsVersion);
            if (!string.IsNullOrWhiteSpace(serverConfig.DeviceModel)) 
                headerDict.Add(HEADER_INFO_DEVICEMODEL, serverConfig.DeviceModel);

            Headers = headerDict.ToImmutableDictionary();

            // The scheme is put in front of ApiBase as it stands, so ApiBase is expected to have
            // none. HttpsEnabled is read only at this point, so changing it later does not affect
            // an existing instance.
            ServerUrl = (Communicator.HttpsEnabled ? "https://" : "http://") + serverConfig.ApiBase;

            PlatformInitHttp(httpClientFactory);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates request and sends it to the gallaxie (ctg tv api).
        /// </summary>
        /// <param name="request">Request that should be send.</param>
        /// <returns>DataModel response; faults with GalaxieRequestException if failed.</returns>
        public Task<DataModel> SendAsync(BaseRequest request)
        {
            // A new RequestData means a new correlation id on every call, so sending the same
            // request twice logs two different ids.
            var requestData = new RequestData(request);
            Logs.Debug(() => $"Sending request:{ServerUrl}{requestData.Request.Path}  id:{requestData.CorrelationId}", LOGGING_CHANNEL);
            return SendRequest(requestData);
        }

        protected ImmutableDictionary<string, string> Headers { get; }

        protected string ServerUrl { get; }

        protected IUIThreadQueue UiThread { get; }

        /// <summary>
        /// RequestData is filled from GetProtoDataObject, which calls Request.GetData() again each
        /// time it is read.
        /// </summary>
        protected static LogErrorInfo BuildLogError(RequestData requestData, LogErrorType errorType, string errorMessage, string infoMessage)
        {
            return new LogErrorInfo
            {
                CorrelationID = requestData.CorrelationId,
                ErrorType = errorType,
                RequestPath = requestData.Request.Path,
                RequestData = requestData.GetProtoDataObject,
                Message = errorMessage,
                Info = infoMessage
            };
        }

        /// <summary>
        /// Only the exception's message is kept, prefixed with "Exception: ". Its stack trace and
        /// inner exceptions are not recorded.
        /// </summary>
        protected static LogErrorInfo BuildLogError(RequestData requestData, LogErrorType errorType, string errorMessage, Exception exception)
        {
            var infoMessage = "Exception: " + exception.Message;

            return BuildLogError(requestData, errorType, errorMessage, infoMessage);
        }

        /// <summary>
        /// Maps the log type to the error type: HttpRequestTimeout gives HttpTimeout and SSLError
        /// gives SSLError. Every other type, such as ProtoSerializationException or
        /// CreateRequestFailed, gives HttpRequestFailed.
        /// </summary>
        protected static Model.Error CreateHttpRequestFailedError(LogErrorInfo logErrorInfo)
        {
            var errorType = ErrorType.HttpRequestFailed;
            if (logErrorInfo.ErrorType == LogErrorType.HttpRequestTimeout)
                errorType = ErrorType.HttpTimeout;
            else if (logErrorInfo.ErrorType == LogErrorType.SSLError)
                errorType = ErrorType.SSLError;

            return new Model.Error
            {
                ErrorType = errorType,
                Message = logErrorInfo.GetErrorDetailString(),
                LogErrorInfo = logErrorInfo
            };
        }

        /// <summary>
        /// Only the disposing path disposes the holder, but disposedValue is set either way, so a
        /// second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    InstanceHolder.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// The factory is asked with the request's runtime type, so the reply parser depends on
        /// what was sent, not on anything in the response.
        /// </summary>
        protected IParser GetParser(RequestData requestData)
        {
            return parserFactory.CreateParser(requestData.Request.GetType());
        }

        protected byte[] GetProtoBytes(RequestData requestData)
        {
            byte[] data;
            try
            {
                using (var stream = new MemoryStream())
                {
                    var protoObject = requestData.Request.GetData();
                    Logs.Info(() => "Sending request data: " + ProtobufUtil.ToStringFormat(protoObject), LOGGING_CHANNEL);
                    ProtoBuf.Serializer.Serialize(stream, protoObject);
                    data = stream.ToArray();
                }
            }
            catch (ProtoBuf.ProtoException e)
            {
                var logError = BuildLogError(requestData, LogErrorType.ProtoSerializationException,
                    "ProtoSerializationException, received an exception in the serialization", e);

                // Because this is a GalaxieRequestException, CreateHttpRequestMessage rethrows it
                // unchanged and SendRequest uses its Error as is.
                throw new GalaxieRequestException(CreateHttpRequestFailedError(logError));
            }

            return data;
        }

        /// <summary>
        /// The server's message goes into the log Info, and the returned error keeps the ErrorType
        /// that the parser produced.
        /// </summary>
        protected Model.Error ParseError(RequestData requestData, Stream stream)
        {
            var error = errorParser.Parse(stream);
            error.LogErrorInfo = BuildLogError(requestData, LogErrorType.ServerErrorResponse,
                "ServerErrorResponse", error.Message);
            return error;
        }

        /// <summary>
        /// Runs the whole exchange on a thread-pool task, which either yields the parsed DataModel
        /// or faults with GalaxieRequestException after the error message is logged. Catch order
        /// matters: GalaxieRequestException comes first so errors already built by helpers are
        /// kept, then specific network exceptions, then everything else.
        /// </summary>
        protected virtual Task<DataModel> SendRequest(RequestData requestData)
        {
            return Task.Run<DataModel>(async () =>
            {
                Model.Error error;
                try
                {
                    var rm = CreateHttpRequestMessage(requestData);
                    var client = httpClientHolder.GetHttpClient();
                    
                    // ReceiveAnswer reads and parses the body synchronously while the response is
                    // still open, and the using block disposes the response afterwards.
                    using (var response = await client.SendAsync(rm))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            return ReceiveAnswer(requestData, response);
                        }
                        // A non-success status yields a message with the numeric code and empty
                        // Info; for example, 503 gives "HttpRequestFailed with Status 503".
                        var logError = BuildLogError(requestData, LogErrorType.HttpRequestFailed,
                            $"HttpRequestFailed with Status {(int) response.StatusCode}", "");
                        error = new Model.Error
                            {ErrorType = ErrorType.HttpRequestFailed, Message = logError.GetErrorDetailString(), LogErrorInfo = logError};
                    }
                }
                catch (GalaxieRequestException galaxieRequestException)
                {
                    // Errors already built by CreateHttpRequestMessage, GetProtoBytes or
                    // ReceiveAnswer pass through unchanged instead of being rewrapped as generic
                    // HttpRequestFailed.
                    error = galaxieRequestException.Error;
                }
                catch (WebException e)
                {
                    var logError = BuildLogError(requestData, LogErrorType.HttpRequestFailed, "HttpRequestFailed WebException", e);
                    error = CreateHttpRequestFailedError(logError);
                }
                catch (TaskCanceledException e)
                {
                    // The HttpClient timeout surfaces as TaskCanceledException, so this case is
                    // logged as HttpRequestTimeout and mapped to ErrorType.HttpTimeout.
                    var logError = BuildLogError(requestData, LogErrorType.HttpRequestTimeout, "HttpRequestTimeout", e);
                    error = CreateHttpRequestFailedError(logError);
                }
                catch (SSLHandshakeException e)
                {
                    // SSLHandshakeException comes from the Javax.Net.Ssl layer and is mapped to
                    // ErrorType.SSLError.
                    var logError = BuildLogError(requestData, LogErrorType.SSLError, "SSLError", e);
                    error = CreateHttpRequestFailedError(logError);
                }
                catch (Exception e)
                {
                    var logError = BuildLogError(requestData, LogErrorType.HttpRequestFailed, "HttpRequestFailed", e);
                    error = CreateHttpRequestFailedError(logError);
                }

                // Reached only on failure; every path that did not return has assigned error.
                Logs.Error(error.Message, LOGGING_CHANNEL);
                throw new GalaxieRequestException(error);
            });
        }

        /// <summary>
        /// The URI holds only Request.Path as a relative URI, so the full address depends on the
        /// client set up with ServerUrl in PlatformInitHttp.
        /// </summary>
        private HttpRequestMessage CreateHttpRequestMessage(RequestData requestData)
        {
            try
            {
                var content = new ByteArrayContent(GetProtoBytes(requestData));
                content.Headers.Add("Content-Type", "application/x-protobuf");
                // This is the same id that appears in every LogErrorInfo built for this request.
                content.Headers.Add("correlation-id", requestData.CorrelationId);

                var message = new HttpRequestMessage(HttpMethod.Post, new Uri(requestData.Request.Path, UriKind.Relative))
                {
                    Content = content
                };

                return message;
            }
            catch (GalaxieRequestException)
            {
                // Rethrown as is, so a serialization error is not reported a second time as
                // CreateRequestFailed by the catch below.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure here, for example a Request.Path that is not a valid relative
                // URI, becomes CreateRequestFailed.
                var logError = BuildLogError(requestData, LogErrorType.CreateRequestFailed,
                    "CreateRequestFailed", e);
                throw new GalaxieRequestException(CreateHttpRequestFailedError(logError));
            }
        }

        /// <summary>
        /// The setup must be registered for the Galaxie client type before a reusable holder of
        /// that type is requested. The holder is registered with InstanceHolder and used by every
        /// SendRequest call.
        /// </summary>
        private void PlatformInitHttp(IHttpClientFactory httpClientFactory)
        {
            var setup = new DefaultHttpClientSetup(ServerUrl)
            {
                Timeout = TimeSpan.FromSeconds(TIMEOUT_SEC),
                DefaultHeaders = Headers
            };

            httpClientFactory.SetupClient<Galaxie>(setup);
            httpClientHolder = InstanceHolder.Hold(httpClientFactory.CreateReusableHolder<Galaxie>());
        }

        /// <summary>
        /// The Protobuf-Class response header picks the path. The exact value "ErrorResponse"
        /// parses a server error, while any other value or a missing header parses a normal reply.
        /// </summary>
        private DataModel ReceiveAnswer(RequestData requestData, HttpResponseMessage httpResponse)
        {
            Model.Error error;
            try
            {
                // .Result blocks this thread-pool thread until the body stream is available.
                using (var stream = httpResponse.Content.ReadAsStreamAsync().Result)
                {
                    string protoClass;
                    
                    protoClass = httpResponse.Headers.TryGetValues("Protobuf-Class", out var protoClassList) ? protoClassList.First() : null;
                    
                    if ("ErrorResponse".Equals(protoClass))
                    {
                        error = ParseError(requestData, stream);
                    }
                    else
                    {
                        var parser = GetParser(requestData);
                        return parser.Parse(stream);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while reading or parsing, including one inside ParseError, becomes
                // UnknownError. The message, stack trace and inner exception are put into Info.
                var logErrorDecription = $"Exception : {e.Message} \nStackTrace : {e.StackTrace} \nInner Exception: {e.InnerException}";
                var logError = BuildLogError(requestData, LogErrorType.ProtoParsingException, "ProtoParsingException", logErrorDecription);
                error = new Model.Error {ErrorType = ErrorType.UnknownError, Message = logError.GetErrorDetailString(), LogErrorInfo = logError};
            }

            // Reached both for a server error response and for a parsing failure. SendRequest
            // catches this exception and passes its Error on unchanged.
            throw new GalaxieRequestException(error);
        }

        /// <summary>
        /// Ties one request to one correlation id for its whole lifetime; the id is sent as a
        /// content header and used in every log entry.
        /// </summary>
        protected class RequestData
        {
            public RequestData(BaseRequest request)
            {
                Request = request;
                CorrelationId = Guid.NewGuid().ToString();
            }

            public string CorrelationId { get; }

            public object GetProtoDataObject
            {
                get
                {
                    return Request.GetData();
                }
            }

            public BaseRequest Request { get; }

            public string RequestName => Request.GetType().Name;
        }
    }
}
