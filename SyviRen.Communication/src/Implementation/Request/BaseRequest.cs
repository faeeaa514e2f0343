/*
 * Builds, sends and decodes one protobuf-over-HTTP POST request, while subclasses supply the
 * payload, path, security flag, reset hook and, through their runtime type, the parser. Send
 * serializes GetData with protobuf-net and points a per-instance web client at the chosen scheme
 * plus ApiBase plus GetPath. It returns a promise that ReceiveAnswer later fulfils with the parsed
 * model or fails with an Error, both delivered through InvokeOnWorkerThread and stamped with the
 * SessionId captured when Send ran. Retry state is kept per instance: callers record failures with
 * FailedOn, then ask MustRetryOn and GetTimeBetweenRetry. Reset clears the counters, token and
 * session, then calls OnReset.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Communication.Implementation.Request
{
    // The base for all requests objects.
    internal abstract class BaseRequest
    {
        /// <summary>
        /// Identifies each concrete request kind; a subclass returns one of these from
        /// GetRequestType, and Send puts it in the serialization error log.
        /// </summary>
        public enum RequestType
        {
            ApproveAgreements,
            AuthenticateDeviceQrCode,
            ChangePage,
            ContactUs,
            CreateAppStoreSubscription,
            CreatePlayStoreSubscription,
            CreateProfile,
            DeleteProfile,
            GetChannelById,
            GetChannelHistory,
            GetChannelsByGenre,
            GetCommunicationPreferenceCenterUrl,
            GetContactUsCategories,
            GetExclusivities,
            GetFavorites,
            GetGenres,
            GetMetadataLists,
            GetNextTracks,
            GetOperator,
            GetOperatorList,
            GetPreauthorizedOperatorList,
            GetPreauthorizedOperatorListWithoutSession,
            GetPlayStoreDeveloperPayload,
            GetPrivacyPolicy,
            GetPrivacyPolicyWithoutSession,
            GetProfileList,
            GetProfileTuneHistory,
            GetProfileVideoPlaylistTuneHistory,
            GetProfileTuneHistoryDetail,
            GetRecommendations,
            GetServerInfo,
            GetShareText,
            GetSkipLimitConfiguration,
            GetStoreAvailability,
            GetTermsAndConditions,
            GetTermsAndConditionsWithoutSession,
            GetTopChannels,
            GetVibeCategoryTags,
            GetVibeChannels,
            GetNewChannels,
            LinkAccountByPairingCode,
            LinkAccountByPreAuthorized,
            LinkAccountBySSO,
            LinkAccountByWatermark,
            LogOn,
            LogNavigationEvent,
            LogNavigationEventWithoutSession,
            LogSessionEnd,
            LoginRefresh,
            PriorityLoginRefresh,
            ResetProfile,
            SearchMetadata,
            SelectPermanentProfile,
            SendMarketingCommunicationPreferences,
            SetLikeStatus,
            StartGracePeriod,
            StartCyrodorTrial,
            StopTrack,
            SubscribeToOperatorAvailability,
            SwitchProfile,
            TuneStation,
            UpdateProfile,
            UserForgotPassword,
            WhatsPlaying,
            GetSongs,
            GetSmartTunerChannels,
            KaraokePlay,
            KaraokeLogStreamingPlay,
            KaraokeGetList,
            KaraokeGet,
            GetFaq,
            KaraokeArtistGetList,
            DeleteProfileVideoPlaylistTuneHistory,
            LibraryGetList,
            GetStoreAvailableProducts,
            GetPageStructure,
            GetItemSection,
            KaraokeGetPartyMixesByIds,
            KaraokeGetFilteredListInfoById,
            GetStoreAccount,
            GuestUpgradeApple,
            GuestUpgradeUserPass,
            GuestUpgradeFacebook,
            KaraokeGetSongQueueLimit
        }

        /// <summary>
        /// Failure categories for retry decisions. None is -1, so the other values start at 0 and
        /// index failCounter directly. CommunicationError covers the HTTP and DynamoDb cases and
        /// All covers every category, as MustRetryOn applies them.
        /// </summary>
        public enum Retry
        {
            None = -1,
            OnHttpError,
            OnDynamoDbError,
            OnSession,
            OnAppUnknown,
            CommunicationError,
            All
        }

        /// <summary>
        /// Returned by GetSequentialType; CanContinueOnSequenceFail lets only Setlike go on after a
        /// failure.
        /// </summary>
        public enum SequentialType
        {
            NotSequential,
            PrioritySession,
            Profile,
            Setlike,
            Session
        }

        public enum Exclusivity
        {
            None,
            RefreshSession
        }

        /// <summary>
        /// Delays in milliseconds returned by GetTimeBetweenRetry: 10 s after a DynamoDb error and
        /// 2 s after an HTTP error.
        /// </summary>
        private const long DYNAMO_DB_RETRY_MS = 10000;
        private const long HTTPERROR_RETRY_MS = 2000;

        /// <summary>
        /// One failure count per declared field of Retry, read by reflection, so the array grows
        /// when a value is added; this leaves room for every index from OnHttpError (0) to All (5).
        /// </summary>
        private readonly int[] failCounter = new int[typeof(Retry).GetTypeInfo().DeclaredFields.Count()];
        private readonly Implementation.Request.Parser.IErrorParser errorParser;

        private readonly IParserFactory parserFactory;
        private readonly IWebClient webClient;
        private Action<BaseRequest> freeDelegate;
        private Action<Action> invokeOnWorkerThread;

        /// <summary>
        /// Both collaborators are required. A new web client is created per request and fixed to
        /// POST with a protobuf content type. RetryOn starts at All, and the free and dispatch
        /// delegates start as a no-op and a direct call.
        /// </summary>
        protected BaseRequest(IParserFactory parserFactory, Implementation.Request.Parser.IErrorParser errorParser)
        {
            this.parserFactory = parserFactory ?? throw new ArgumentNullException("parserFactory");
            this.errorParser = errorParser ?? throw new ArgumentNullException("errorParser");
            freeDelegate = DefaultFreeDelegate;
            invokeOnWorkerThread = DefaultInvokeOnWorkerThread;
            RetryOn = Retry.All;
            webClient = NetworkFactory.CreateWebClient();
            webClient.ContentType = "application/x-protobuf";
            webClient.Method = WebClientMethod.POST;
        }

        public virtual System.Uri ApiBase { private get; set; }

        public virtual Action<BaseRequest> FreeDelegate
        {
            private get => freeDelegate;

            set => freeDelegate = value;
        }

        /// <summary>
        /// A synchronous request ignores whatever delegate was assigned, so its callbacks always
        /// run inline on the thread that completes the response.
        /// </summary>
        public virtual Action<Action> InvokeOnWorkerThread
        {
            private get
            {
                if (!DoesSupportAsynchronous())
                    return DefaultInvokeOnWorkerThread;

                return invokeOnWorkerThread;
            }

            set => invokeOnWorkerThread = value;
        }

        public virtual int SessionId { get; set; }

        public virtual long Timeout { private get; set; }

        public virtual string Token { get; set; }

        public Retry RetryOn { get; protected set; }

        /// <summary>
        /// Only Setlike sequences may continue after one of their requests fails; every other type,
        /// NotSequential included, gives false.
        /// </summary>
        public static bool CanContinueOnSequenceFail(SequentialType type)
        {
            return SequentialType.Setlike == type;
        }

        /// <summary>
        /// A count above zero makes MustRetryOn refuse that category until Reset clears it.
        /// </summary>
        public virtual void FailedOn(Retry retry)
        {
            failCounter[(int) retry]++;
        }

        /// <summary>
        /// Hands this request to FreeDelegate, which does nothing unless a caller assigned one.
        /// </summary>
        public virtual void Free()
        {
            FreeDelegate(this);
        }

        /// <summary>
        /// Categories other than HTTP and DynamoDb errors retry at once (0 ms).
        /// </summary>
        public virtual long GetTimeBetweenRetry(Retry retry)
        {
            switch (retry)
            {
                case Retry.OnHttpError:
                    return HTTPERROR_RETRY_MS;
                case Retry.OnDynamoDbError:
                    return DYNAMO_DB_RETRY_MS;
                default:
                    return 0;
            }
        }

        public virtual bool IsSessionDependant()
        {
            return true;
        }

        /// <summary>
        /// Allows at most one retry per category between Resets, then matches RetryOn exactly, or
        /// through CommunicationError for the HTTP and DynamoDb cases, or through All. Example:
        /// with RetryOn = CommunicationError, MustRetryOn(OnHttpError) is true; after
        /// FailedOn(OnHttpError) it becomes false. MustRetryOn(OnSession) stays false throughout.
        /// </summary>
        public bool MustRetryOn(Retry retry)
        {
            if (0 < failCounter[(int) retry])
                return false;

            if (retry == RetryOn)
                return true;

            if ((Retry.OnHttpError == retry || Retry.OnDynamoDbError == retry) &&
                RetryOn == Retry.CommunicationError)
                return true;

            return Retry.All == RetryOn;
        }

        /// <summary>
        /// Clears the shared per-use state first, then lets the subclass clear its own in OnReset.
        /// </summary>
        public void Reset()
        {
            Array.Clear(failCounter, 0, failCounter.Length);
            Token = "";
            SessionId = 0;
            OnReset();
        }

        public Promise<DataModel, Error> Send()
        {
            var promise = new Promise<DataModel, Error>();
            Promise<IWebResponse, string> responsePromise;

            try
            {
                byte[] binaryData;
                using (var stream = new MemoryStream())
                {
                    // The payload is logged before it is serialized; protobuf-net then writes it
                    // into a buffer that becomes the POST body.
                    var protoData = GetData();
                    Logs.Info(() => "Sending request data: " + protoData.ToStringFormat(), "sk_communication");
                    Serializer.PrepareSerializer<DataModel>();
                    Serializer.Serialize(stream, protoData);
                    binaryData = stream.ToArray();
                }

                webClient.DataToSend = binaryData;
                // A subclass that turns off asynchronous sending makes the web client synchronous,
                // and the same flag forces inline callbacks in InvokeOnWorkerThread.
                webClient.Synchronous = !DoesSupportAsynchronous();
                Logs.Info(() => "Sending request Timeout: " + GetTimeout().ToString(), "sk_communication");
                webClient.Timeout = GetTimeout();

                // https is used only when both the global HttpsEnabled switch and the subclass's
                // IsSecurised are true. ApiBase and GetPath are joined as text with nothing
                // between them, so any separating slash must come from one of the two values.
                var uri =
                    new Uri(Communicator.HttpsEnabled
                        ? (IsSecurised() ? "https://" : "http://") + ApiBase + GetPath()
                        : "http://" + ApiBase + GetPath());

                Logs.Critical("Sending request Uri: " + uri, "sk_communication");
                webClient.Uri = uri;

                // Only a ProtoException is caught below; any other exception thrown while building
                // the request leaves Send and reaches its caller.
                responsePromise = webClient.GetResponse();
            }
            catch (ProtoException ex1)
            {
                Logs.Critical("BaseRequest.Send: received a Proto Exception in the serialization :"
                    + ex1.Message
                    + ", Request type: "
                    + GetRequestType(),
                    "sk_communication");
                // A failed response promise replaces the web call, so the handlers below are still
                // attached to a promise, on its failure side.
                responsePromise = new Promise<IWebResponse, string>();
                responsePromise.Fail(null);
            }

            // Copied now, so the result carries the session the request was sent under even if
            // SessionId changes or Reset runs before the answer arrives.
            var sessionId = SessionId;
            responsePromise.OnThen += webResponse =>
            {
                InvokeOnWorkerThread(() =>
                {
                    ReceiveAnswer(webResponse, sessionId, promise);
                });
            };

            // A transport failure becomes an HttpRequestFailed Error; the string from the web
            // client is not kept.
            responsePromise.OnOtherwise += objects =>
            {
                Logs.Critical("request Failed", "sk_communication");
                InvokeOnWorkerThread(() =>
                {
                    promise.Fail(new Error { ErrorType = ErrorType.HttpRequestFailed, SessionId = sessionId, Message = "webRequest Fail" });
                });
            };

            return promise;
        }

        public abstract Exclusivity GetExclusivity();

        public abstract RequestType GetRequestType();

        public abstract SequentialType GetSequentialType();

        protected abstract IExtensible GetData();

        protected abstract System.Uri GetPath();

        protected abstract bool IsSecurised();

        protected abstract void OnReset();

        protected virtual bool DoesSupportAsynchronous()
        {
            return true;
        }

        /// <summary>
        /// A subclass can override this to ignore the Timeout property; Send logs and applies
        /// whatever this returns.
        /// </summary>
        protected virtual long GetTimeout()
        {
            return Timeout;
        }

        /// <summary>
        /// The factory is asked with the concrete subclass type, so the parser depends on which
        /// subclass is sending.
        /// </summary>
        protected IParser GetParser()
        {
            return parserFactory.CreateParser(GetType());
        }

        private static void DefaultInvokeOnWorkerThread(Action action)
        {
            action();
        }

        private void DefaultFreeDelegate(BaseRequest request)
        {
        }

        /// <summary>
        /// Picks the parser from the Protobuf-Class response header. ErrorResponse goes to the
        /// shared error parser and ends in a failed promise; any other value goes to this request's
        /// own parser. Either model gets the captured session id, and an exception while reading or
        /// parsing becomes an UnknownError with the message, stack trace and inner exception.
        /// </summary>
        private async void ReceiveAnswer(IWebResponse webResponse, int sessionId, Promise<DataModel, Error> promise)
        {
            var isSuccess = true;
            DataModel dataModel;
            try
            {
                using (var webResponseReadAsStream = await webResponse.ReadAsStreamAsync())
                {
                    // Check protobuf class HTTP header value and deserialize accordingly
                    var headerValue = webResponse.HeaderValue("Protobuf-Class");

                    if ("ErrorResponse".Equals(headerValue))
                    {
                        dataModel = errorParser.Parse(webResponseReadAsStream);
                        dataModel.SessionId = sessionId;
                        isSuccess = false;
                    }
                    else
                    {
                        dataModel = GetParser().Parse(webResponseReadAsStream);
                        dataModel.SessionId = sessionId;
                    }
                }
            }
            catch (Exception ex)
            {
                promise.Fail(new Error
                {
                    ErrorType = ErrorType.UnknownError,
                    SessionId = sessionId,
                    Message = "Message : " + ex.Message + "\nStackTrace : " + ex.StackTrace + "\nInner Exception: " + ex.InnerException
                });
                return;
            }

            // The response is disposed only after its stream has been read and parsed.
            webResponse.Dispose();

            if (isSuccess)
            {
                promise.Fulfill(dataModel);
            }
            else
            {
                // An error response is delivered as the parsed model cast to Error, so the error
                // parser has to return Error instances.
                promise.Fail((Error) dataModel);
            }
        }
    }
}
