using System.Threading.Tasks;
using MobileAPI.Model;

namespace SyviRen.Core.Setup
{
    /// <summary>
    /// Holds the application config downloaded at start; readers that need it before it arrives
    /// wait for it.
    /// </summary>
    public class AppConfig
    {
        private readonly TaskCompletionSource<ApplicationConfig> configSource = new TaskCompletionSource<ApplicationConfig>();

        public ApplicationConfig ApplicationConfig { get; private set; }

        public bool ConfigLoaded => ApplicationConfig != null;

        public void SetApplicationConfig(ApplicationConfig config)
        {
            ApplicationConfig = config;
            configSource.TrySetResult(config);
        }

        public Task<ApplicationConfig> WaitForApplicationConfig()
        {
            return configSource.Task;
        }
    }
}
