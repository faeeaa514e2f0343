/*
 * Maps request types to the parser types that read their responses, and creates parser instances
 * on demand. The constructor fills a dictionary with the built-in pairs through RegisterParser,
 * which refuses a second entry for the same request type. CreateParser checks that the type
 * derives from BaseRequest, looks it up by exact type and asks the service provider for the
 * parser. Dispose empties the dictionary, after which every lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Parser;
using Requests = SyviRen.Communication.Implementation.Request.Implementation;
using Parsers = SyviRen.Communication.Implementation.Request.Parser;
using Implementation = SyviRen.Communication.Implementation;

namespace SyviRen.Communication.Implementation
{
    internal class SimpleParserFactory : IParserFactory, IDisposable
    {
        private readonly IServiceProvider serviceProvider;

        /// <summary>
        /// Used to reject request types outside the BaseRequest hierarchy before the lookup, so
        /// such types get an ArgumentException instead of the not-registered error.
        /// </summary>
        private readonly System.Reflection.TypeInfo BASE_REQUEST_TYPE_INFO = typeof(BaseRequest).GetTypeInfo();

        /// <summary>
        /// Keys are request types and values are parser types; several keys may share a value, and
        /// RegisterParser keeps each key unique.
        /// </summary>
        private readonly IDictionary<Type, Type> TYPE_MAPPING = new Dictionary<Type, Type>();

        public SimpleParserFactory(IServiceProvider serviceProvider)
        {
            // No parsers are created here, only their types are recorded, and each must be
            // resolvable from this provider by the time CreateParser runs.
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));

            RegisterParser<Requests.ApproveAgreements, Parsers.ApproveAgreements>();
            RegisterParser<Requests.ChangePage, Implementation.Request.Parser.ChangePageParser>();
            RegisterParser<Requests.ContactUs, Parsers.ContactUs>();
            // Both store subscription requests share one parser. So do the privacy policy, terms
            // and navigation log requests, with and without session.
            RegisterParser<Requests.CreateAppStoreSubscription, Parsers.CreateStoreSubscription>();
            RegisterParser<Requests.CreatePlayStoreSubscription, Parsers.CreateStoreSubscription>();
            RegisterParser<Requests.DeleteProfileVideoPlaylistTuneHistoryRequest, Parsers.DeleteProfileVideoPlaylistTuneHistoryParser>();
            RegisterParser<Requests.GetCommunicationPreferenceCenterUrl, Parsers.GetCommunicationPreferenceCenterUrl>();
            RegisterParser<Requests.GetContactUsCategories, Parsers.GetContactUsCategories>();
            RegisterParser<Requests.GetFaqRequest, Parsers.GetFaqParser>();
            RegisterParser<Requests.GetFavorites, Parsers.GetFavorites>();
            RegisterParser<Requests.GetMetadataLists, Parsers.GetMetadataLists>();
            RegisterParser<Requests.GetPlayStoreDeveloperPayload, Parsers.GetPlayStoreDeveloperPayload>();
            RegisterParser<Requests.GetPrivacyPolicy, Parsers.GetPrivacyPolicy>();
            RegisterParser<Requests.GetPrivacyPolicyWithoutSession, Parsers.GetPrivacyPolicy>();
            RegisterParser<Requests.GetProfileVideoPlaylistTuneHistoryRequest, Parsers.GetProfileVideoPlaylistTuneHistoryParser>();
            RegisterParser<Requests.GetServerInfo, Parsers.GetServerInfo>();
            RegisterParser<Requests.GetStoreAccount, Parsers.GetStoreAccount>();
            RegisterParser<Requests.GetStoreAvailableProductsRequest, Parsers.GetStoreAvailableProductsParser>();
            RegisterParser<Requests.GetTermsAndConditions, Parsers.GetTermsAndConditions>();
            RegisterParser<Requests.GetTermsAndConditionsWithoutSession, Parsers.GetTermsAndConditions>();
            RegisterParser<Requests.KaraokeArtistGetListRequest, Parsers.KaraokeArtistGetListParser>();
            RegisterParser<Requests.KaraokeGetListRequest, Parsers.KaraokeGetListParser>();
            RegisterParser<Requests.KaraokeGetRequest, Parsers.KaraokeGetParser>();
            RegisterParser<Requests.KaraokeLogStreamingPlayRequest, Parsers.KaraokeLogStreamingPlayParser>();
            RegisterParser<Requests.KaraokePlayRequest, Parsers.KaraokePlayParser>();
            RegisterParser<Requests.LibraryGetListRequest, Parsers.LibraryGetListParser>();
            RegisterParser<Requests.LoginRefresh, Parsers.LoginRefresh>();
            RegisterParser<Requests.LogNavigationEvent, Parsers.LogNavigationEvent>();
            RegisterParser<Requests.LogNavigationEventWithoutSession, Parsers.LogNavigationEvent>();
            RegisterParser<Requests.LogOn, Parsers.LogOn>();
            RegisterParser<Requests.LogSessionEnd, Parsers.LogSessionEnd>();
            RegisterParser<Requests.SearchMetadata, Parsers.SearchMetadata>();
            RegisterParser<Requests.SendMarketingCommunicationPreferences, Parsers.SendMarketingCommunicationPreferences>();
            RegisterParser<Requests.SetLikeStatus, Parsers.SetLikeStatus>();
            RegisterParser<Requests.UserForgotPassword, Parsers.ResetPassword>();
            RegisterParser<Requests.GetPageStructureRequest, Implementation.Parser.GetPageStructureParser>();
            RegisterParser<Requests.GetItemSectionRequest, Implementation.Parser.GetItemSectionParser>();
            RegisterParser<Requests.KaraokeGetPartyMixesByIdsRequest, Parsers.KaraokeGetPartyMixesByIdsParser>();
            RegisterParser<Requests.KaraokeGetFilteredListInfoByIdRequest, Parsers.KaraokeGetFilteredListInfoByIdParser>();
            RegisterParser<Requests.GuestUpgradeToUserPassRequest, Parsers.GuestUpgradeToUserPassParser>();
            RegisterParser<Requests.GuestUpgradeToFacebookRequest, Parsers.GuestUpgradeToFacebookParser>();
            RegisterParser<Requests.GuestUpgradeToAppleRequest, Parsers.GuestUpgradeToAppleParser>();
            // A pair that repeats an existing request type throws during construction, so each
            // request type may appear only once in this list.
            RegisterParser<Requests.KaraokeGetSongQueueLimit, Implementation.Parser.GetSongQueueLimitParser>();
        }

        public Parsers.IParser CreateParser(Type requestType)
        {
            var type = requestType.GetTypeInfo();
            // IsAssignableFrom also accepts BaseRequest itself, which then fails the lookup unless
            // it was registered.
            if (!BASE_REQUEST_TYPE_INFO.IsAssignableFrom(type))
            {
                throw new System.ArgumentException("Request type must derive from BaseRequest.", nameof(requestType));
            }

            // The lookup uses the exact type and does not walk up the hierarchy, so a subclass of
            // a registered request is reported as having no parser.
            if (TYPE_MAPPING.TryGetValue(requestType, out var parserType))
            {
                // GetService returns null when the provider has no entry for the parser type, and
                // that null is passed back to the caller. The TParser constraint ensures that a
                // resolved instance implements IParser.
                return (Parsers.IParser) serviceProvider.GetService(parserType);
            }

            throw new InvalidOperationException("There are no parser registered for type '" + requestType.FullName + "'.");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Public, so further pairs can be added after construction. The constraints limit keys to
        /// BaseRequest types and values to reference types implementing IParser.
        /// </summary>
        public void RegisterParser<TRequest, TParser>() where TRequest : BaseRequest
            where TParser : class, Parsers.IParser
        {
            var key = typeof(TRequest);
            if (TYPE_MAPPING.ContainsKey(typeof(TRequest)))
            {
                throw new InvalidOperationException("SimpleParserFactory already contains a registration entry for type TRequest '" + key.FullName + "'.");
            }

            TYPE_MAPPING[key] = typeof(TParser);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the public Dispose path clears the mapping; after that, CreateParser throws
                // InvalidOperationException for any request type.
                TYPE_MAPPING?.Clear();
            }
        }
    }
}
