/*
 * Contract for getting a shared API client by interface and concrete type.
 */
using MobileAPI.Client;

namespace Communication.AppServer
{
    public interface IAppServerFactory
    {
        TApiInterface GetApi<TApiInterface, TApi>() where TApiInterface : IApiAccessor where TApi : TApiInterface, new();
    }
    
}
