/*
 * Builds the communication layer's dependency graph by registering request, session, logging,
 * query and parser types in the given container. Most registrations are singletons, while the
 * error parser, the tag manager data fetcher and the concrete request or parser types use
 * thread-local scope. The session manager is the hub: it is registered once as ILogin, and the
 * request manager, session provider and session getter registrations resolve ILogin and cast it,
 * so all of them are backed by whatever object ILogin yields. Factory lambdas run only when a
 * service is first requested, so their registration order does not matter.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.API.Service;
using SyviRen.Communication.Implementation;
using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Parser;
using SyviRen.Communication.Implementation.Service;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Communication
{
    /// <summary>
    /// Setup factories and request managers.
    /// </summary>
    public static class FactorySetup
    {
        /// <summary>
        /// Setup the factories and request managers
        /// </summary>
        /// <param name="container"></param>
        public static void Setup(IContainer container)
        {
            // Request
            container.Register<IRequestFactory>(() => new RequestFactory(container, container.GetService<IWorkerThreadQueue>(), container.GetService<IServerConfig>()),
                Scope.Singleton);
            // The lambda defers resolution, so ILogin may be registered further down; the as-cast
            // yields null rather than throwing if the resolved ILogin object does not implement
            // IRequestManager.
            container.Register<IRequestManager>(() => container.GetService<ILogin>() as IRequestManager, Scope.Singleton);

            // Service communication

            // For everyone on NET Standard
            container.Register<IKmaLogger, KmaLogger>(Scope.Singleton);
            // These singletons take the NetStandard implementations of the logger and communicator
            // interfaces.
            container.Register<IPhoenixLogger, PhoenixLoggerNetStandard>(Scope.Singleton);
            container.Register<IKmaCommunicator, KmaCommunicatorNetStandard>(Scope.Singleton);
            

            // SessionManager is the single concrete type behind ILogin, and the next two
            // registrations reuse it through casts instead of creating separate instances.
            container.Register<ILogin, SessionManager>(Scope.Singleton);
            // Like the request manager registration, each cast yields null if the ILogin object
            // lacks the interface, and a singleton registration then keeps that null.
            container.Register<ISessionProvider>(() => container.GetService<ILogin>() as ISessionProvider, Scope.Singleton);
            container.Register<IGetSession>(() => container.GetService<ILogin>() as IGetSession, Scope.Singleton);

            container.Register<ILogQuery, LogQuery>(Scope.Singleton);
            container.Register<IQueries, QueryMaker>(Scope.Singleton);
            // Thread-local scope gives each thread its own fetcher instead of one shared instance.
            container.Register<ITagManagerDataFetcher, TagManagerDataFetcherNetStandard>(Scope.ThreadLocal);
            container.Register<IIpAddressInfo, IpAddressInfoNetStandard>(Scope.Singleton);

            // BaseRequest is registered dynamically here, while each concrete parser and request
            // type below gets an explicit registration.
            container.AddDynamicRegistration<BaseRequest>();
            container.Register<IErrorParser, Error>(Scope.ThreadLocal);
            // The parser factory receives the container itself rather than services resolved from
            // it.
            container.Register<IParserFactory>(() => new SimpleParserFactory(container), Scope.Singleton);
            // Each of these concrete types is registered under its own type with thread-local
            // scope, so callers resolve them by class rather than through an interface.
            container.Register<ApproveAgreements>(Scope.ThreadLocal);
            container.Register<ChangePageParser>(Scope.ThreadLocal);
            container.Register<ContactUs>(Scope.ThreadLocal);
            container.Register<CreateStoreSubscription>(Scope.ThreadLocal);
            container.Register<DeleteProfileVideoPlaylistTuneHistoryParser>(Scope.ThreadLocal);
            container.Register<GetCommunicationPreferenceCenterUrl>(Scope.ThreadLocal);
            container.Register<GetContactUsCategories>(Scope.ThreadLocal);
            container.Register<GetFaqParser>(Scope.ThreadLocal);
            container.Register<GetFavorites>(Scope.ThreadLocal);
            container.Register<GetMetadataLists>(Scope.ThreadLocal);
            container.Register<GetPlayStoreDeveloperPayload>(Scope.ThreadLocal);
            container.Register<GetPrivacyPolicy>(Scope.ThreadLocal);
            container.Register<GetProfileVideoPlaylistTuneHistoryParser>(Scope.ThreadLocal);
            container.Register<GetServerInfo>(Scope.ThreadLocal);
            container.Register<GetStoreAccount>(Scope.ThreadLocal);
            container.Register<GetStoreAvailableProductsParser>(Scope.ThreadLocal);
            container.Register<GetTermsAndConditions>(Scope.ThreadLocal);
            container.Register<KaraokeArtistGetListParser>(Scope.ThreadLocal);
            container.Register<KaraokeGetListParser>(Scope.ThreadLocal);
            container.Register<KaraokeGetParser>(Scope.ThreadLocal);
            container.Register<KaraokeLogStreamingPlayParser>(Scope.ThreadLocal);
            container.Register<KaraokePlayParser>(Scope.ThreadLocal);
            container.Register<LibraryGetListParser>(Scope.ThreadLocal);
            container.Register<LoginRefresh>(Scope.ThreadLocal);
            container.Register<LogNavigationEvent>(Scope.ThreadLocal);
            container.Register<LogOn>(Scope.ThreadLocal);
            container.Register<LogSessionEnd>(Scope.ThreadLocal);
            container.Register<ResetPassword>(Scope.ThreadLocal);
            container.Register<SearchMetadata>(Scope.ThreadLocal);
            container.Register<SendMarketingCommunicationPreferences>(Scope.ThreadLocal);
            container.Register<SetLikeStatus>(Scope.ThreadLocal);
        }
    }
}
