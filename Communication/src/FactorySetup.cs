/*
 * Registers the communication services as singletons in the given container. ILogin maps to
 * SessionManager. IRequestManager, ISessionProvider and IGetSession are resolved by casting that
 * same ILogin instance with as, so they share one SessionManager object, or resolve to null if it
 * does not implement the interface.
 */
using Cyrodor.UI.Core.API.Service;
using System;
using Communication.AppServer;
using Communication.Galaxie;
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Implementation;
using Communication.ErrorLogger;

namespace Communication
{
    public static class FactorySetup
    {
        public static void Setup(IContainer container)
        {
            // The lambda runs only when IRequestManager is resolved, so it can be registered
            // before ILogin is registered below.
            container.Register((Func<IRequestManager>)(() => container.GetService<ILogin>() as IRequestManager), Scope.Singleton);
            container.Register<IPhoenixLogger, PhoenixLogger>(Scope.Singleton);
            container.Register<IPhoenixLoggerImplementor, PhoenixLoggerNetStandard>(Scope.Singleton);
            container.Register<IGalaxieCommunicator, GalaxieCommunicatorNetStandard>(Scope.Singleton);
            container.Register<IAppServerFactory, AppServerFactory>(Scope.Singleton);
            container.Register<ILogin, SessionManager>(Scope.Singleton);
            container.Register((Func<ISessionProvider>)(() => container.GetService<ILogin>() as ISessionProvider), Scope.Singleton);
            container.Register((Func<IGetSession>)(() => container.GetService<ILogin>() as IGetSession), Scope.Singleton);
            container.Register<ILogQuery, LogQuery>(Scope.Singleton);
            container.Register<IQueries, QueryMaker>(Scope.Singleton);
            container.AddDynamicRegistration<BaseRequest>();
            // The parser factory is handed the container itself and is built on first resolution.
            container.Register((Func<IParserFactory>)(() => new SimpleParserFactory(container)), Scope.Singleton);
        }
    }
}
