/*
 * Registers the communication services in the given container, each with singleton scope. Some
 * interfaces are mapped through delegates onto whatever the container returns for ILogin, so they
 * share that login service.
 */
using Communication.AppServer;
using Communication.ErrorLogger;
using Communication.Galaxie;
using Communication.Galaxie.Request;
using Communication.Service;
using Cyrodor.UI.Core.API.Service;

namespace Communication
{
	public static class CommunicationFactory
	{
		public static void Setup(IContainer container)
		{
			// Putting the ILogin lookup inside a delegate defers it until the delegate runs, so
			// ILogin can be registered further down; the as cast yields null if that object lacks
			// the interface.
			container.Register<IRequestManager>(() => container.GetService<ILogin>() as IRequestManager, Scope.Singleton);
			container.Register<IPhoenixLogger, PhoenixLogger>(Scope.Singleton);
			container.Register<IAppServerFactory, AppServerFactory>(Scope.Singleton);
			container.Register<IGalaxieCommunicator, GalaxieCommunicator>(Scope.Singleton);
			container.Register<ILogin, SessionManager>(Scope.Singleton);
			container.Register<ISessionProvider>(() => container.GetService<ILogin>() as ISessionProvider, Scope.Singleton);
			container.Register<IGetSession>(() => container.GetService<ILogin>() as IGetSession, Scope.Singleton);
			container.Register<ILogQuery, LogQuery>(Scope.Singleton);
			container.Register<IQueries, QueryMaker>(Scope.Singleton);
			container.Register<IAdvertisingInfo, AdvertisingInfo>(Scope.Singleton);
			container.AddDynamicRegistration<BaseRequest>();
			// The parser factory receives the container itself, so it can resolve services later.
			container.Register<IParserFactory>(() => new SimpleParserFactory(container), Scope.Singleton);
		}
	}
}
