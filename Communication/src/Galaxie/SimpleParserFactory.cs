using System;
using System.Collections.Generic;
using System.Reflection;

using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Parser;

namespace Communication.Galaxie
{
    using Communication.Galaxie.Request.Implementation;

    /// <summary>
    /// Factory that creates a parser for a specific data type.
    /// </summary>
    class SimpleParserFactory : IParserFactory, IDisposable
    {
        //--------------------------------------------------------------
        #region Declarations

        /// <summary>
        /// Reference to our service provider (container for our parsers).
        /// </summary>
        private readonly IServiceProvider serviceProvider;

        /// <summary>
        /// Type info of my 'BaseRequest' class so I can easily/quickly test type match.
        /// </summary>
        private readonly TypeInfo BASE_REQUEST_TYPE_INFO = typeof(Communication.Galaxie.Request.BaseRequest).GetTypeInfo();

        /// <summary>
        /// The parser type the returned for a request type.
        /// </summary>
        private readonly IDictionary<Type, Type> TYPE_MAPPING = new Dictionary<Type, Type>();

        #endregion Declarations
        //--------------------------------------------------------------
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleParserFactory" /> class.
        /// </summary>
        /// <param name="serviceProvider">
        /// The provider that will special the parsers (cotnaienr for the parsers).
        /// </param>
        public SimpleParserFactory( System.IServiceProvider serviceProvider )
        {
            // A null provider fails here at construction rather than later inside CreateParser,
            // where the parser lookup would throw a less helpful error.
            this.serviceProvider = serviceProvider ?? throw new System.ArgumentNullException( "serviceProvider" );

            // Each request type may be registered only once, because RegisterParser throws on a
            // duplicate key; adding a line for a type that is already listed stops the factory
            // from being built at all.
            this.RegisterParser<ApproveAgreements, Request.Parser.ApproveAgreements>();
            this.RegisterParser<ChangePage, ChangePageParser>();
            this.RegisterParser<ContactUs, Request.Parser.ContactUs>();
            this.RegisterParser<CreateStoreSubscription, Request.Parser.CreateStoreSubscription>();
            this.RegisterParser<DeleteProfileVideoPlaylistTuneHistoryRequest, DeleteProfileVideoPlaylistTuneHistoryParser>();
            this.RegisterParser<GetCommunicationPreferenceCenterUrl, Request.Parser.GetCommunicationPreferenceCenterUrl>();
            this.RegisterParser<GetContactUsCategories, Request.Parser.GetContactUsCategories>();
            this.RegisterParser<GetFaqRequest, GetFaqParser>();
            this.RegisterParser<GetFavorites, Request.Parser.GetFavorites>();
            this.RegisterParser<GetMetadataLists, Request.Parser.GetMetadataLists>();
            this.RegisterParser<GetPrivacyPolicy, Request.Parser.GetPrivacyPolicy>();
            // Several request types can share one parser class: the variants with and without a
            // session both decode their responses with the same parser.
            this.RegisterParser<GetPrivacyPolicyWithoutSession, Request.Parser.GetPrivacyPolicy>();
            this.RegisterParser<GetProfileVideoPlaylistTuneHistoryRequest, GetProfileVideoPlaylistTuneHistoryParser>();
            this.RegisterParser<GetServerInfo, Request.Parser.GetServerInfo>();
            this.RegisterParser<GetStoreAccount, Request.Parser.GetStoreAccount>();
            this.RegisterParser<GetStoreAvailableProductsRequest, GetStoreAvailableProductsParser>();
            this.RegisterParser<GetTermsAndConditions, Request.Parser.GetTermsAndConditions>();
            this.RegisterParser<GetTermsAndConditionsWithoutSession, Request.Parser.GetTermsAndConditions>();
            this.RegisterParser<KaraokeArtistGetListRequest, KaraokeArtistGetListParser>();
            this.RegisterParser<KaraokeGetListRequest, KaraokeGetListParser>();
            this.RegisterParser<KaraokeGetRequest, KaraokeGetParser>();
            this.RegisterParser<KaraokeLogStreamingPlayRequest, KaraokeLogStreamingPlayParser>();
            this.RegisterParser<KaraokePlayRequest, KaraokePlayParser>();
            this.RegisterParser<LibraryGetListRequest, LibraryGetListParser>();
            this.RegisterParser<LoginRefresh, Request.Parser.LoginRefresh>();
            // PriorityLoginRefresh reuses the LoginRefresh parser, so both requests have to
            // produce the same response shape.
            this.RegisterParser<PriorityLoginRefresh, Request.Parser.LoginRefresh>();
            this.RegisterParser<LogNavigationEvent, Request.Parser.LogNavigationEvent>();
            this.RegisterParser<LogNavigationEventWithoutSession, Request.Parser.LogNavigationEvent>();
            this.RegisterParser<LogOn, Request.Parser.LogOn>();
            this.RegisterParser<LogSessionEnd, Request.Parser.LogSessionEnd>();
            this.RegisterParser<SearchMetadata, Request.Parser.SearchMetadata>();
            this.RegisterParser<SendMarketingCommunicationPreferences, Request.Parser.SendMarketingCommunicationPreferences>();
            this.RegisterParser<SetLikeStatus, Request.Parser.SetLikeStatus>();
            // UserForgotPassword is paired with a parser whose name differs from the request; the
            // mapping is stated explicitly here and is not inferred from names.
            this.RegisterParser<UserForgotPassword, Request.Parser.ResetPassword>();

            // These parsers come from the Model.Parser namespace and not from Request.Parser; the
            // full qualification keeps same-named types from being confused.
            this.RegisterParser<GetPageStructureRequest, Model.Parser.GetPageStructureParser>();
            this.RegisterParser<GetItemSectionRequest, Model.Parser.GetItemSectionParser>();
            this.RegisterParser<KaraokeGetPartyMixesByIdsRequest, KaraokeGetPartyMixesByIdsParser>();
            this.RegisterParser<KaraokeGetFilteredListInfoByIdRequest, KaraokeGetFilteredListInfoByIdParser>();
            this.RegisterParser<KaraokeGetFilterListValuesRequest, KaraokeGetFilterListParser>();
            this.RegisterParser<GuestUpgradeToUserPassRequest, GuestUpgradeToUserPassParser>();
            this.RegisterParser<GuestUpgradeToFacebookRequest, GuestUpgradeToFacebookParser>();
            this.RegisterParser<GuestUpgradeToAppleRequest, GuestUpgradeToAppleParser>();
            this.RegisterParser<KaraokeGetSongQueueLimit, Model.Parser.GetSongQueueLimitParser>();
        }

        #endregion Initialization
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        #region Members

        /// <summary>
        /// Create a parser to handle a specific type of data (ex: to create a 'HomePageGetModel' instance from protobuf.
        /// </summary>
        /// <param name="requestType">
        /// Type of request instance (and so the parser is required).
        /// </param>
        /// <returns>
        /// Parser associated with the specified data type.
        /// </returns>
        public IParser CreateParser( Type requestType )
        {
            // Rejects non-request types before the lookup. A derived request with no registration
            // of its own still reaches the InvalidOperationException below, because matching is on
            // the exact type and not on its base types.
            if ( !this.BASE_REQUEST_TYPE_INFO.IsAssignableFrom( requestType.GetTypeInfo() ) )
            {
                throw new ArgumentException( $"Request type must derive from BaseRequest.", nameof( requestType ) );
            }

            // The lookup uses the exact runtime type, so a subclass of a registered request does
            // not inherit its parent's parser.
            if ( this.TYPE_MAPPING.TryGetValue( requestType, out Type parserType ) )
            {
                // The parser instance comes from the service provider, which decides whether it is
                // shared or new each time. If the parser type is not registered with the provider,
                // GetService returns null, and this cast passes that null through to the caller.
                return ( IParser ) this.serviceProvider.GetService( parserType );
            }

            throw new InvalidOperationException( $"There are no parser registered for type '{requestType.FullName}'." );
        }

        /// <summary>
        /// Called when disposing resource.
        /// </summary>
        public void Dispose()
        {
            // Follows the standard dispose pattern: the managed cleanup runs, and then
            // finalization is suppressed.
            this.Dispose( true );
            // Suppress finalization.
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Registers a parser associated with the specified request type.
        /// </summary>
        /// <typeparam name="TRequest">
        /// The request type.
        /// </typeparam>
        /// <typeparam name="TParser">
        /// The parser type associated with the specified request type.
        /// </typeparam>
        /// <exception cref="System.InvalidOperationException">
        /// When trying to register a parser for a request type that already has a registration entry (pair).
        /// </exception>
        public void RegisterParser<TRequest, TParser>()
            where TRequest : BaseRequest
            where TParser : class, IParser
        {
            // The generic constraints limit TRequest to BaseRequest, so registration cannot add
            // the mismatched types that CreateParser checks for at runtime.
            Type requestType = typeof( TRequest );

            // Registering a type twice throws instead of overwriting, so one request type cannot
            // silently end up with two parsers.
            if ( this.TYPE_MAPPING.ContainsKey( typeof( TRequest ) ) )
            {
                throw new InvalidOperationException( $"{nameof( SimpleParserFactory )} already contains a registration entry for type TRequest '{requestType.FullName}'." );
            }

            // After Dispose clears this map, every CreateParser call throws
            // InvalidOperationException until parsers are registered again.
            this.TYPE_MAPPING[requestType] = typeof( TParser );
        }

        #endregion Members
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        #region Internals

        /// <summary>
        /// Called when disposing managed resources.
        /// </summary>
        /// <param name="disposing">
        /// Should we dispose.
        /// </param>
        protected virtual void Dispose( bool disposing )
        {
            // Only managed state is cleared, and this happens only when called from Dispose(); the
            // class has no finalizer that would pass false.
            if ( disposing )
            {
                // Clear map of object to their data map.
                this.TYPE_MAPPING?.Clear();
            }
        }

        #endregion Internals
    }
}
