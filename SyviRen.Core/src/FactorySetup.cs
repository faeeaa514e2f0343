/*
 * Registers the core services with a dependency container, and every Register call uses singleton
 * scope. ILogEvents is the only entry built by a factory, which wires a time provider and two
 * event loggers into one LogEvents instance.
 */
using SyviRen.Core.API;
using SyviRen.Core.API.Firebase;
using SyviRen.Core.API.Parameters;
using SyviRen.Core.Implementation;

using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Core
{
	public static class FactorySetup
	{
		public static void Setup( IContainer container )
		{
			container.Register<IErrorNotifier, ErrorNotifier>( Scope.Singleton );
			container.Register<IAccountManager, AccountManager>( Scope.Singleton );
			container.Register<IAccount, Account>( Scope.Singleton );
			// Account is registered under its own type as well as under IAccount, so it can be
			// requested directly.
			container.Register<Account>( Scope.Singleton );
			container.Register<IFavoriteManager, FavoriteManager>( Scope.Singleton );
			container.Register<IFeatureService, FeatureService>( Scope.Singleton );

			//Log Play Parts
			container.Register<ILogPlaySystem, LogPlaySystem>( Scope.Singleton );
			container.Register<ISongQueue, SongQueue>( Scope.Singleton );
			container.Register<ILogPlayStrategy, LogToServerStrategy>( Scope.Singleton );

			//Audio Parts
			container.Register<PlayerOnAudioFocusChangedBehavior>( Scope.Singleton );
			container.Register<PlayerOnRouteChangedBehavior>( Scope.Singleton );
			
			//LogEvents
			container.Register<ILogEventLogger, CyrodorLogEventLogger>( Scope.Singleton );
			container.Register<IGuestID, GuestID>( Scope.Singleton );
			
			// The lambda resolves the time provider and both loggers only when it runs, not during
			// Setup.
			container.Register<ILogEvents>( () =>
			{
				var logEvents = new LogEvents(container.GetService<ISystemTimeProvider>() );

				logEvents.AddLogger( container.GetService<ILogEventLogger>() );
				// IFirebaseLogEventLogger is not registered in this method, so it has to be
				// resolvable from the container when this factory runs.
				logEvents.AddLogger( container.GetService<IFirebaseLogEventLogger>() );
				return logEvents;
			}, Scope.Singleton );

			container.Register<IRemoteQuery, RemoteQuery>( Scope.Singleton );

			container.Register<IRequestDefaultValues, RequestDefaultValues>( Scope.Singleton );

			container.AddDynamicRegistration<DataModelExtension>();
		}
	}
}
